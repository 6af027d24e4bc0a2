using UnityEngine;

public class MoreGamesBTN : MonoBehaviour
{
	public bool b_mobileOBREREX = false;

	public static string sURL;
	
	void AdClicked()
	{
		// Goes to a fixed URL; sURL and b_mobileOBREREX are not used here.
		OBREREX.API.GoToURL( "http://www.arcadeportal.example" );
	}
}
