/*
 * Spawns pickups, oncoming trucks, enemy bikes and a missile ahead of this object, using pools
 * filled in Awake. Each pool holds inactive copies of its prefabs. Each generate method, run by
 * InvokeRepeating, picks a pooled object and skips it if it is already active. Otherwise it places
 * the object hundreds of units ahead in z with this object's rotation and activates it. Activation
 * is the only sign that an object is in use, so objects return to the pool by being deactivated.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerUps : MonoBehaviour
{	
	//power
	float delay = 0;
	public GameObject[] Powers;
	public int PooledAmount = 1;
    private List<GameObject> Power_Ups;
	
	//enemy come
	public GameObject[] Enemies;
	private List<GameObject> Enemies_Come;
	public int PooledAmountEnemy = 1;
	
	//enemy bike
	public GameObject[] EnemiesBike;
	private List<GameObject> Enemies_Bike;
	public int PooledAmountBike = 1;
	
	
	//missile 2
	public GameObject[] Missile2;
	private List<GameObject> Missile_2;
	public int PooledAmountMissile = 1;
	
	float posx;
	float lastx;
	float centrenext;
	
		
	void Awake()
	{
		//power
        Power_Ups = new List<GameObject>();
		// Copies are added prefab by prefab for each round, so entry k is a copy of Powers[k %
		// Powers.Length]. With 14 prefabs and PooledAmount 1, index k is prefab k.
		for(int i = 0; i < PooledAmount; i++)
		{
			for(int j = 0; j<Powers.Length; j++)
			{
		        GameObject obj = (GameObject)Instantiate(Powers[j]);
		        obj.SetActive(false);
		        Power_Ups.Add(obj);
			}
		    
		}
		// The repeat interval is drawn once here, so each spawner keeps one fixed random rhythm
		// for the life of the object.
		InvokeRepeating("generatepower",1,Random.Range(1f,2f));
		
		//enemy come
		Enemies_Come = new List<GameObject>();
		for(int i = 0; i < PooledAmountEnemy; i++)
		{
			for(int j = 0; j<Enemies.Length; j++)
			{
		        GameObject obj = (GameObject)Instantiate(Enemies[j]);
		        obj.SetActive(false);
		        Enemies_Come.Add(obj);
			}
		    
		}
		InvokeRepeating("generateenemy",Random.Range(0.75f,1.2f),Random.Range(1.2f, 1.75f));

		//enemy bike
		Enemies_Bike = new List<GameObject>();
		for(int i = 0; i < PooledAmountBike; i++)
		{
			for(int j = 0; j<EnemiesBike.Length; j++)
			{
		        GameObject obj = (GameObject)Instantiate(EnemiesBike[j]);
		        obj.SetActive(false);
		        Enemies_Bike.Add(obj);
			}
		    
		}
		InvokeRepeating("generatebike",Random.Range(0.25f,0.5f),Random.Range(1f, 2f));
		
		//missile2
		Missile_2 = new List<GameObject>();
		for(int j = 0; j<Missile2.Length; j++)
		{
    		GameObject obj = (GameObject)Instantiate(Missile2[j]);
    		obj.SetActive(false);
    		Missile_2.Add(obj);
		}
		InvokeRepeating("generatemissile",Random.Range(15f,25f),Random.Range(25f,35f));
			
	}

	
	//power
	void generatepower()
	{
		
		// Indices run from about 0 to 13, so the pool needs at least 14 entries.
		int rand = Mathf.RoundToInt(Random.Range(-0.5f, 13.5f));
		
		if(!Power_Ups[rand].activeInHierarchy)
  		{
			
			float powerx = Random.Range(-13f,13f);
			
			// Skips a spawn within 5 units sideways of the previous pick, so pickups do not stack
			// in one column. lastx is updated even when the spawn is skipped.
			if(!(lastx>(powerx-5) && lastx<(powerx+5)))
			{
				// Pickups appear 1000 to 1200 units ahead, at y -1, anywhere from x -13 to 13.
				Power_Ups[rand].transform.position= new Vector3(powerx, -1, this.transform.position.z+Random.Range(1000f,1200f));
			  	Power_Ups[rand].transform.rotation=this.transform.rotation;
			    Power_Ups[rand].SetActive(true);
			}
			lastx = powerx;
  		}
  				
	}
	
	
	
	//Enemy generation
	void generateenemy()
	{
			enemygen();
	}
	
	
	/// <summary>
	/// Each lane tries a random index, then the one above, then the one below. If all three are
	/// active, it logs a message and spawns nothing.
	/// </summary>
	void enemygen()
	{
		// centrenext alternates calls. One call places trucks in both side lanes (x 10 and -10), and the
		// next places one in the centre.
		if(centrenext==0)
		{
			
			// The x 10 lane draws around indices 0 to 3. The -10 lane below uses a higher band,
			// and the centre lane a higher one still.
			int rand = Mathf.RoundToInt(Random.Range(-0.5f, 3.5f));
		
			if(!Enemies_Come[rand].activeInHierarchy)
	  		{
			  	// Trucks start 800 units ahead of the spawner at ground height.
			  	Enemies_Come[rand].transform.position=new Vector3(10, 0, this.transform.position.z+800);
			  	Enemies_Come[rand].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand].SetActive(true);
			}
			else if(!Enemies_Come[rand+1].activeInHierarchy)
			{
			    Enemies_Come[rand+1].transform.position=new Vector3(10, 0, this.transform.position.z+800);
			    Enemies_Come[rand+1].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand+1].SetActive(true);
			}
			else if((rand!=0)&&(!Enemies_Come[rand-1].activeInHierarchy))
			{
			    Enemies_Come[rand-1].transform.position=new Vector3(10, 0, this.transform.position.z+800);
			    Enemies_Come[rand-1].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand-1].SetActive(true);
			}
			else
			{
				Debug.Log("not working 1");
			}
			rand = Mathf.RoundToInt(Random.Range(3.5f, 7.5f));
		
			if(!Enemies_Come[rand].activeInHierarchy)
	  		{
			  	Enemies_Come[rand].transform.position=new Vector3(-10, 0, this.transform.position.z+800);
			  	Enemies_Come[rand].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand].SetActive(true);
			}
			else if(!Enemies_Come[rand+1].activeInHierarchy)
			{
			    Enemies_Come[rand+1].transform.position=new Vector3(-10, 0, this.transform.position.z+800);
			    Enemies_Come[rand+1].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand+1].SetActive(true);
			}
			else if(!Enemies_Come[rand-1].activeInHierarchy)
			{
			    Enemies_Come[rand-1].transform.position=new Vector3(-10, 0, this.transform.position.z+800);
			    Enemies_Come[rand-1].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand-1].SetActive(true);
			}
			else
			{
				Debug.Log("not working 2");
			}			
			
			centrenext = 1;
			
		}
		else
		{
			int rand = Mathf.RoundToInt(Random.Range(7.5f, 11.5f));
		
			if(!Enemies_Come[rand].activeInHierarchy)
	  		{
			  	Enemies_Come[rand].transform.position=new Vector3(0f, 0, this.transform.position.z+800);
			  	Enemies_Come[rand].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand].SetActive(true);
			}
			else if((rand!=11)&&(!Enemies_Come[rand+1].activeInHierarchy))
			{
			    Enemies_Come[rand+1].transform.position=new Vector3(0f, 0, this.transform.position.z+800);
			    Enemies_Come[rand+1].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand+1].SetActive(true);
			}
			else if(!Enemies_Come[rand-1].activeInHierarchy)
			{
			    Enemies_Come[rand-1].transform.position=new Vector3(0f, 0, this.transform.position.z+800);
			    Enemies_Come[rand-1].transform.rotation=this.transform.rotation;
			    Enemies_Come[rand-1].SetActive(true);
			}
			else
			{
				Debug.Log("not working 3");
			}
			centrenext = 0;
			
		}
	}
	
	//enemy bike
	void generatebike()
	{
		
		// Rounding a value from 0 to 2 makes lane 1 (x 10) come up about half the time, and lanes
		// 0 (centre) and 2 (x -10) about a quarter each.
		int lane = Mathf.RoundToInt(Random.Range(0f, 2f));
		
		if(lane == 0)
		{
			posx = 0;
		}
		else if(lane == 1)
		{
			posx = 10;
		}
		else
		{
			posx = -10;
		}
			
		
		int rand = Mathf.RoundToInt(Random.Range(-0.5f, 3.5f));
		
		// A busy bike is skipped with no fallback, so a tick can spawn nothing.
		if(!Enemies_Bike[rand].activeInHierarchy)
  		{
		  	// Bikes sit at y -2.9459 and start 1000 to 1200 units ahead.
		  	Enemies_Bike[rand].transform.position=new Vector3(posx, -2.9459f, this.transform.position.z+Random.Range(1000f,1200f));
		  	Enemies_Bike[rand].transform.rotation=this.transform.rotation;
		    Enemies_Bike[rand].SetActive(true);
		}
		
	}
	
	
	//missile2
	void generatemissile()
	{
  		// This method only ever moves entry 0, and it moves it even if it is already active.
  		Missile_2[0].transform.position= new Vector3(Random.Range(-10f,10f), -1, this.transform.position.z+Random.Range(1000f,1200f));
	  	Missile_2[0].transform.rotation=this.transform.rotation;
	    Missile_2[0].SetActive(true);
	}
	
		




}
