using UnityEngine;

/// <summary>
/// The level's on-screen controls. Hands its buttons to the Car, which drives from their touches,
/// and turns them on and off while menus show.
/// </summary>
public class CYRETIX_Tractor : MonoBehaviour
{
	// Menu screens wait this far to the left and slide in by it.
	public static float f_MENUPOS = 20f;
	
	public GUITexture gasButton;
	public GUITexture brakeButton;
	public GUITexture leftTurnButton;
	public GUITexture rightTurnButton;
	public GUITexture camButton;
	
	static CYRETIX_Tractor use;
	
	void Awake()
	{
		use = this;
		
		// Before Car.Start, which turns touch driving on only when every button is set.
		Car car = GameObject.FindGameObjectWithTag( Globals.Tags.CAR ).GetComponent<Car>();
		car.gasButton = gasButton;
		car.brakeButton = brakeButton;
		car.leftTurnButton = leftTurnButton;
		car.rightTurnButton = rightTurnButton;
		car.camButton = camButton;
	}
	
	/// <summary>
	/// Does nothing in a scene without controls.
	/// </summary>
	public static void ToggleControls( bool _b )
	{
		if( use == null )
		{
			return;
		}
		
		foreach( GUITexture button in new GUITexture[] { use.gasButton, use.brakeButton, use.leftTurnButton, use.rightTurnButton, use.camButton } )
		{
			button.enabled = _b;
		}
	}
}
