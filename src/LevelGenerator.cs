/*
 * Builds a random world as data in Awake and then streams it into the scene around the ship. Awake
 * sizes parallel arrays of IDs, positions, rotations and scales from the saved level density and
 * fills them. From then on only those arrays decide what Cloner and StructureCloner create or
 * destroy by distance to ShipBodyPosition, so a prop that is recreated has the same prefab, pose
 * and scale as before. Update spreads the heavier passes over a repeating cycle of frames. Several
 * results are published through static fields of NodeSystem and RadarSystem.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelGenerator : MonoBehaviour
{
	public GameObject[] LevelSet01        ;
	public GameObject[] StructureSet01    ;
	public GameObject   GenerateCenterIsthis     ;
	public bool   Enabled                     ;  
	public int    LevelEnemyOutpost              ;
	public int    LevelComponentAmount           ;
	public int    StructureAmount                ;
	/// <summary>
	/// This field is static and shared by every instance. At its default of zero no distance is
	/// below it, so neither cloner creates anything.
	/// </summary>
	public static int CloningDistanceTreshold    ;
	public   int        Object_GenerateRange     ;
	public   float      Object_MaxScale          ;
	public   int        Object_TargetDepht_Y     ;
	public   GameObject StrategyCamera           ;
	public   Material   IslandMaterial        = null;
	public   GameObject ShipBodyPosition = null;
	public   GameObject Object_Empty        = null;
	public   Vector3    center                     ;
	public   int[]      Object_ID                  ;
	public   Vector3[]  Object_Positions           ;
	public   int[]      Object_RotationY           ;
	public   float[]    Object_Scale               ;
	public   GameObject[] Object_Clones            ;
	/// <summary>
	/// Sized by LevelEnemyOutpost in Awake, not by the component count.
	/// </summary>
	public static int[] Object_LevelComponentIsAlive;
	
	public int      level_density = 0              ;


	public int[]     Structure_ID                  ;
	/// <summary>
	/// Static, so structure positions can be read without a reference to this component; they are
	/// replaced whenever an instance runs Awake.
	/// </summary>
	public static Vector3[]   Structure_Positions       ;
	public int[]     Structure_RotationY           ;
	public GameObject[] Structure_Clones           ;	

	public   bool     STCheck                      ;
	private  float    Clone_distance              = 0;
	public   bool     StrategyModeActivated       = false;
	
	public GameObject[] enemy_uboat ;
	public GameObject[] enemy_apache;
	
	public GameObject CurrentCamera;
	public GameObject TransformHelper;
	public string info;
	
	
	private  int ClonerTimer = 0;
	private  GameObject PrefabSuborder;
	private  int TotalDrawCalls = 0;
	
	
	public void Awake()
	{
		// PlayerPrefs.GetInt returns 0 when the key is absent, which gives the base counts of 300
		// props and 8 structures; a density of 2 gives 370 props and 10 structures.
		level_density = PlayerPrefs.GetInt("level_density");
		LevelComponentAmount = 300 + (level_density*35);	
		PrefabSuborder = GameObject.Find("_PrefabsToInstance");
		center = Vector3.zero;
		
		// These arrays are parallel: index i in each describes the same prop, and Object_Clones[i]
		// holds its live instance or null.
		Object_ID                  = new int      [LevelComponentAmount];
		Object_Positions           = new Vector3  [LevelComponentAmount];
		Object_RotationY           = new int      [LevelComponentAmount];
		Object_Scale               = new float    [LevelComponentAmount];
		Object_Clones              = new GameObject[LevelComponentAmount];
		Object_LevelComponentIsAlive = new int    [LevelEnemyOutpost];
		
		
		StructureAmount            = 8+level_density;	
		Structure_ID               = new int      [StructureAmount];
		Structure_Positions        = new Vector3  [StructureAmount];
		Structure_RotationY        = new int      [StructureAmount];
		Structure_Clones           = new GameObject[StructureAmount];
		
		// Both generators run in Awake, so the arrays are filled before Start or any Update reads
		// them.
		LevelInitializing_DatabaseGenerator();
		LevelInitializing_StructureGenerator();
	}
	
	public void Start()
	{
		// These lists are captured once. FindGameObjectsWithTag returns only active objects, and
		// keeping the lists lets EnemyActivator reactivate enemies it has switched off.
		enemy_uboat  = GameObject.FindGameObjectsWithTag("uboat");
		enemy_apache = GameObject.FindGameObjectsWithTag("airobj");
	}
	
	/// <summary>
	/// Returns false as soon as any stored prop position lies closer than distance to newpos, and
	/// true otherwise, including when there are no positions.
	/// </summary>
	public virtual bool CheckLevelComponentDistance(int distance, Vector3 newpos)
	{	
		bool   status = true;
		
		for(int i=0; i<Object_Positions.Length-1; i++)
		{	
			if(Vector3.Distance(Object_Positions[i], newpos) < distance)
			{
				status = false;
				break;
			}
		}
		return status;
	}

	/// <summary>
	/// Performs the same test as CheckLevelComponentDistance over the same prop positions.
	/// </summary>
	public virtual bool CheckLevelComponentDistanceResupply(int distance, Vector3 newpos)
	{	
		bool   status = true;
		
		for(int i=0; i<Object_Positions.Length-1; i++)
		{	
			if(Vector3.Distance(Object_Positions[i], newpos) < distance)
			{
				status = false;
				break;
			}
		}
		return status;
	}	
	
	
	public virtual void LevelInitializing_DatabaseGenerator()
	{	
		// The loop bound leaves the last slot at its default values. Every loop over these arrays
		// in this class stops at the same index, so that slot is never cloned.
		for(int i=0; i<LevelComponentAmount-1; i++)
		{
			// The integer Random.Range excludes its maximum, so IDs run from 0 to
			// LevelSet01.Length - 1.
			int ObjectID = UnityEngine.Random.Range(0, LevelSet01.Length);
			Vector3 newvec = new Vector3(center.x + UnityEngine.Random.Range(Object_GenerateRange, -Object_GenerateRange), Object_TargetDepht_Y, center.y + UnityEngine.Random.Range(Object_GenerateRange, -Object_GenerateRange));
			// Rerolls until the point is at least 180 units from the origin.
			while(Mathf.Abs(Vector3.Distance(newvec, Vector3.zero)) < 180)
				newvec = new Vector3(center.x + UnityEngine.Random.Range(Object_GenerateRange, -Object_GenerateRange), Object_TargetDepht_Y, center.y + UnityEngine.Random.Range(Object_GenerateRange, -Object_GenerateRange));
			
			float scale;
			// Scaling is uniform per prop; a non-positive Object_MaxScale keeps every prop at
			// scale 1.
			if(Object_MaxScale>0)
				scale = UnityEngine.Random.Range(.3f, Object_MaxScale);
			else
				scale = 1f;
			
			Object_ID[i]           = ObjectID;
			Object_Positions[i]    = newvec;
			Object_RotationY[i]    = UnityEngine.Random.Range(0, 360);
			Object_Scale[i]        = scale;
			Object_Clones[i]       = null;
		}
	}	
	
	public virtual void LevelInitializing_StructureGenerator()
	{
		int auto_scaledistance = 3000;		
		for(int i=0; i<StructureAmount-1; i++)
		{
			int ObjectID = UnityEngine.Random.Range(0, StructureSet01.Length);
			// Structures are placed within 3000 units at height 3.39, rerolled until at least 180
			// units from the origin.
			Vector3 newvec = new Vector3(UnityEngine.Random.Range(auto_scaledistance, -auto_scaledistance), 3.39f, UnityEngine.Random.Range(auto_scaledistance, -auto_scaledistance));
			while(Mathf.Abs(Vector3.Distance(newvec, Vector3.zero)) < 180)
				newvec = new Vector3(UnityEngine.Random.Range(auto_scaledistance, -auto_scaledistance), 3.39f, UnityEngine.Random.Range(auto_scaledistance, -auto_scaledistance));
			Structure_ID[i]           = ObjectID;
			Structure_Positions[i]    = newvec;
			Structure_RotationY[i]    = UnityEngine.Random.Range(0, 360);
			Structure_Clones[i]       = null;
		}		
	}
		
	/// <summary>
	/// Called every frame. Switching to the strategy camera turns the shared island material black
	/// once, and any other camera sets it white again on every frame.
	/// </summary>
	public virtual void StrategyMode()
	{
		if(Camera.main.gameObject == StrategyCamera)
		{
			if(!StrategyModeActivated)
			{
				StrategyModeActivated = true;
				IslandMaterial.SetColor("_Color", Color.black);
			}
		}
		else
		{
			StrategyModeActivated = false;
			IslandMaterial.SetColor("_Color", Color.white);
		}
	}
	
	public virtual void Cloner()
	{
		// Each pass compares the ship with every stored prop. A prop within
		// CloningDistanceTreshold gets its prefab instantiated with the stored position, rotation
		// and scale; once outside, the instance is destroyed and the slot cleared. Each slot
		// therefore holds at most one live clone.
		for(int ID=0; ID<Object_Positions.Length-1; ID++)
		{
			Clone_distance = Vector3.Distance(ShipBodyPosition.transform.position,  Object_Positions[ID]);	
			
			if(Clone_distance < CloningDistanceTreshold)
			{
				if(Object_Clones[ID]==null)
				{
					
					
					Object_Clones[ID] = (GameObject)Instantiate(LevelSet01[Object_ID[ID]], Object_Positions[ID], Quaternion.identity);	
					
					Vector3 thiseuler = Object_Clones[ID].transform.eulerAngles;
					thiseuler.y = Object_RotationY[ID];
					Object_Clones[ID].transform.eulerAngles =  thiseuler;
					
					Object_Clones[ID].transform.localScale = new Vector3(Object_Scale[ID], Object_Scale[ID],Object_Scale[ID]);
	
					Object_Clones[ID].renderer.enabled = true;
					// This tag makes the clone count toward GetCurrentDrawCalls.
					Object_Clones[ID].tag = "combine";
					Object_Clones[ID].SetActive(true);
					// add event
					Object_Clones[ID].AddComponent<OnBecameVisible_Swicher>();
				}
			}
			else
			{
				if(Object_Clones[ID]!=null)
				{
					Object_Clones[ID].SetActive(false);
					// Destroy takes effect only after the current frame's updates, so deactivating
					// first hides the clone immediately.
					UnityEngine.Object.Destroy(Object_Clones[ID]);
					Object_Clones[ID] = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Streams structures in the same way as Cloner, but without setting a scale, renderer, tag or
	/// extra component.
	/// </summary>
	public virtual void StructureCloner()
	{
		for(int ID=0; ID<Structure_Positions.Length-1; ID++)
		{
			Clone_distance = Vector3.Distance(ShipBodyPosition.transform.position,  Structure_Positions[ID]);	
			
			if(Clone_distance < CloningDistanceTreshold)
			{
				if(Structure_Clones[ID]==null)
				{
					
					Structure_Clones[ID] = (GameObject)Instantiate(StructureSet01[Structure_ID[ID]], Structure_Positions[ID], Quaternion.identity);	
					
					Vector3 thiseuler = Structure_Clones[ID].transform.eulerAngles;
					thiseuler.y = Structure_RotationY[ID];
					Structure_Clones[ID].transform.eulerAngles =  thiseuler;

					Structure_Clones[ID].SetActive(true);
				}
			}
			else
			{
				if(Structure_Clones[ID]!=null)
				{
					Structure_Clones[ID].SetActive(false);
					UnityEngine.Object.Destroy(Structure_Clones[ID]);
					Structure_Clones[ID] = null;
				}
			}
		}
	}	
	
	public virtual void CargoSwicher()
	{	
		// Gathers the active cargo each pass. CargoInRange is cleared first and written once at
		// the end, set when any cargo with a Renderer lies within
		// NodeSystem.CollectableItemDetectorRange.
		GameObject[] cargos = GameObject.FindGameObjectsWithTag("cargo");
		bool cargoInRange = false;
		float cargodist   = 0f;
		NodeSystem.CargoInRange = false;

		for(int CargoUpdator=0; CargoUpdator<cargos.Length; CargoUpdator++)
		{
			cargodist       = Vector3.Distance(ShipBodyPosition.transform.position, cargos[CargoUpdator].transform.position);
			if(cargos[CargoUpdator].GetComponent(typeof(Renderer)) != null)
			{
				if( cargodist < NodeSystem.CollectableItemDetectorRange)
				{
					cargoInRange = true;
					if(!cargos[CargoUpdator].renderer.enabled)
						cargos[CargoUpdator].renderer.enabled = true;
				}
				else
				{
					if(cargos[CargoUpdator].renderer.enabled)
						cargos[CargoUpdator].renderer.enabled = false;
				}
			}
		}
		NodeSystem.CargoInRange = cargoInRange;
	}		
		
		
	public virtual void EnemyActivator()
	{
		float EnemyDetectionDistance = 0f;
		int     EnemyArrayUpdator            = 0;
		// The uboat list from Start is kept at every quality; destroyed ones are skipped below.
		
		
		
		for(EnemyArrayUpdator=0; EnemyArrayUpdator < enemy_uboat.Length; EnemyArrayUpdator++)
		{	
			// Under Unity's equality operator a destroyed GameObject compares equal to null; the
			// else branch then stores a real null in its slot.
			if(enemy_uboat[EnemyArrayUpdator] != null) 	
			{
	
				EnemyDetectionDistance = Vector3.Distance(ShipBodyPosition.transform.position, enemy_uboat[EnemyArrayUpdator].transform.position);	
				// Enemies within 1000 units of the ship are switched on and those farther away are
				// switched off; SetActive is called only when the state has to change.
				if(EnemyDetectionDistance < 1000)
				{
					if(!enemy_uboat[EnemyArrayUpdator].active)
						enemy_uboat[EnemyArrayUpdator].SetActive(true);
				}
				else
				{
					if(enemy_uboat[EnemyArrayUpdator].active)
					   enemy_uboat[EnemyArrayUpdator].SetActive(false);
				}
			}
			else
				enemy_uboat[EnemyArrayUpdator] = null;
		}


		
		// Apache enemies follow the same rules as uboats.
		for(EnemyArrayUpdator=0; EnemyArrayUpdator < enemy_apache.Length; EnemyArrayUpdator++)
		{	
			if(enemy_apache[EnemyArrayUpdator] != null) 	
			{
				EnemyDetectionDistance = Vector3.Distance(ShipBodyPosition.transform.position, enemy_apache[EnemyArrayUpdator].transform.position);	
				if(EnemyDetectionDistance < 1000)
				{
					if(!enemy_apache[EnemyArrayUpdator].active)
						enemy_apache[EnemyArrayUpdator].SetActive(true);
				}
				else
				{
					if(enemy_apache[EnemyArrayUpdator].active)
					   enemy_apache[EnemyArrayUpdator].SetActive(false);
				}
			}
			else
				enemy_apache[EnemyArrayUpdator] = null;
		}
	}		
	
	
	
	
	public virtual void   CullingModule()
	{
	// TransformHelper is moved to the camera and turned toward each clone, and the angle between
	// its rotation and the camera's measures how far the clone lies off the view direction. An
	// object straight ahead gives 0 and stays rendered; one directly behind gives 180 and is
	// hidden, with 90 as the cutoff.
	CurrentCamera = Camera.main.gameObject;
	TransformHelper.transform.position = CurrentCamera.transform.position;
	
		for(int a=0; a<Object_Positions.Length-1; a++)		
		{
		
			if(Object_Clones[a] != null)
			{
				TransformHelper.transform.LookAt(Object_Clones[a].transform.position);
 
				float angle = Quaternion.Angle(TransformHelper.transform.rotation, CurrentCamera.transform.rotation);
				
				info = angle.ToString();
				
				if(Camera.main.gameObject == StrategyCamera)
				{
					// Under the strategy camera clones are deactivated rather than hidden. Cloner
					// only recreates null slots, so these stay inactive until they are destroyed
					// by distance. RadarEnabled is written only while at least one clone exists.
					Object_Clones[a].SetActive(false);
					RadarSystem.RadarEnabled = true;
				}
				else
				{
					if(angle < 90)
						Object_Clones[a].renderer.enabled = true;
					else
						Object_Clones[a].renderer.enabled = false;
					
					RadarSystem.RadarEnabled = false;
				}
			}
		}
	}
		
	
	public void Update()
	{
		// ClonerTimer counts frames through a 41-frame cycle: Cloner at 20, StructureCloner at 25,
		// EnemyActivator at 30, GetCurrentDrawCalls at 35, and CargoSwicher at 41, after which the
		// counter resets to 0. Each pass therefore runs once per cycle, and no two share a frame.
		ClonerTimer++;
		
		if(ClonerTimer==20)
			Cloner();
	
		if(ClonerTimer==25)
			StructureCloner();
		
		if(ClonerTimer==30)
			EnemyActivator();
		
		if(ClonerTimer==35)
			GetCurrentDrawCalls();
		
		if(ClonerTimer>40)
		{ 
			CargoSwicher();
			ClonerTimer=0;	
		}
		
		StrategyMode();
	}

	public virtual void GetCurrentDrawCalls()
	{
		// Counts active objects tagged combine that carry a Renderer, whether or not that renderer
		// is enabled, and publishes the total as NodeSystem.TotalVisibleObjects.
		TotalDrawCalls = 0;
		GameObject[] combined = GameObject.FindGameObjectsWithTag("combine");
		
		foreach(GameObject clone in combined)
		{
			if(clone.active && clone.GetComponent(typeof(Renderer)) != null)
				TotalDrawCalls += 1;
		}
		
		NodeSystem.TotalVisibleObjects = TotalDrawCalls;
	}
}
