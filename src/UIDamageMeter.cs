using UnityEngine;

public class UIDamageMeter : MonoBehaviour 
{
	public Transform MeterRoot;
	public SpriteRenderer MeterBar;
	
	private Car carScript;
	private float damage;
	private bool isEnabled = false;
	
	private Vector3 scale = Vector3.one;
	
	// Use this for initialization
	void Start () 
	{
		carScript = GameObject.FindGameObjectWithTag(Globals.Tags.CAR).GetComponent<Car>();
		if(carScript != null)
		{
			isEnabled = true;
		}
		
		damage = 0.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(!isEnabled)
		{
			return;
		}
		
		// Only recomputes when damage changes; damage is expected in 0..1, since the bar width is
		// 1 minus damage.
		if(damage != carScript.CurrentDamage)
		{
			damage = carScript.CurrentDamage;
			scale.x = 1.0f - damage;
			MeterRoot.localScale = scale;
			
			Color col;
			
			// Example: 0.25 gives red 0.5, green 1 (yellow-green); 0.75 gives green 0.5; 1 gives full red.
			if(damage < 0.5f)
			{
				// from green to yellow
				col = new Color(damage / 0.5f, 1.0f, 0.0f);
			}
			else
			{
				// from yellow to red
				col = new Color(1.0f, (1.0f - damage) / 0.5f, 0.0f);
			}
			
			MeterBar.color = col;
		}
	}
}
