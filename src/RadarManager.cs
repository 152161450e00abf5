using UnityEngine;
using System.Collections.Generic;

public class StoredBlipData
{
	public int BlipID;
	public EnemyAI BlipEnemyHandler;
	public GameObject BlipObject;
	public Color BlipColor;
	public float BlipScale;
	public bool BlipActive;

	public StoredBlipData(int inBlipID, EnemyAI inBlipEnemyHandler, GameObject inBlipObject)
	{
		BlipID = inBlipID;
		BlipEnemyHandler = inBlipEnemyHandler;
		BlipObject = inBlipObject;
		BlipActive = true;
	}
}

public class RadarManager : MonoBehaviour 
{
	public GameObject BlipTemplate;
	public Color DeadBlipColor;
	public Color IdleBlipColor;
	public Color SuspectBlipColor;
	public Color SeenBlipColor;
	public bool DoRotate;

	public UISprite RadarPlayer;
	public UISprite RadarInner;
	
	private PlayerDamage _player;
	private List<StoredBlipData> BlipData = new List<StoredBlipData>();
	private float RadarRange = 220f;
	private float ZoomLevel = 2.5f;
	private bool IsRadarWorking = true;
	
	private void Awake()
	{
		_player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerDamage>();
	}

	public void SetRadarState(bool IsWorking = true)
	{
		RadarPlayer.enabled = IsWorking;
		RadarInner.spriteName = IsWorking ? "RadarInner" : "MinimapDot";
		IsRadarWorking = IsWorking;
	}
	
	// Find set blip with the given ID
	public int GetBlipIndex(int BlipID)
	{
		// Search for blip based on ID
		for (int i = 0; i < BlipData.Count; i++)
		{
			// Check for existing ID
			if (BlipData[i].BlipID == BlipID)
			{
				return i;
			}
		}
		
		// Return negative one if not found
		return -1;
	}
	
	// Add or retrieve a new blip with the given ID
	public void SetBlip(int BlipID, EnemyAI BlipEnemyHandler, EnemyAI.AIState EnemyState)
	{
		// Exit if nothing to sync
		if (!IsRadarWorking)
		{
			return;
		}
		
		// Check for existing blip
		int ReturnedBlip = GetBlipIndex(BlipID);

		Color ThisBlipColor = IdleBlipColor;
		switch (EnemyState)
		{
			case EnemyAI.AIState.Dead:
				ThisBlipColor = DeadBlipColor;
				break;
			case EnemyAI.AIState.Idle:
				ThisBlipColor = IdleBlipColor;
				break;
			case EnemyAI.AIState.SuspectsPlayer:
				ThisBlipColor = SuspectBlipColor;
				break;
			case EnemyAI.AIState.SeenPlayer:
				ThisBlipColor = SeenBlipColor;
				break;
		}
		
		if (ReturnedBlip >= 0)
		{
			// Update existing blip
			BlipData[ReturnedBlip].BlipActive = true;
			NGUITools.SetActive(BlipData[ReturnedBlip].BlipObject, true);
			BlipData[ReturnedBlip].BlipColor = ThisBlipColor;
		}
		else
		{
			// Create a new blip
			var NewBlipObject = NGUITools.AddChild(this.gameObject, BlipTemplate);
			BlipData.Add(new StoredBlipData(BlipID, BlipEnemyHandler, NewBlipObject));
			ReturnedBlip = GetBlipIndex(BlipID);
			
			// Blip inherits enemy color
			BlipData[ReturnedBlip].BlipColor = ThisBlipColor;
		}
	}
	
	// Remove the blip associated with the given ID
	public void RemoveBlip(int BlipID)
	{
		// Check for existing blip
		int ReturnedBlip = GetBlipIndex(BlipID);
		if (ReturnedBlip >= 0)
		{
			SetBlipStateAtPos(false, ReturnedBlip);
			
			BlipData[ReturnedBlip].BlipActive = false;
		}
	}
	
	// Remove all of them blips
	public void ClearBlips()
	{
		for (int i = 0; i < BlipData.Count; i++)
		{
			RemoveBlip(BlipData[i].BlipID);
		}
		BlipData.Clear();
	}
	
	// Set given blip state
	private void SetBlipState(bool Active, int ID)
	{
		SetBlipStateAtPos(Active, GetBlipIndex(ID));
	}
	
	// Set associated blip state at position
	private void SetBlipStateAtPos(bool Active, int Index)
	{
		// Check for existing blip in list
		if (BlipData.Count <= Index)
		{
			return;
		}
		
		NGUITools.SetActive(BlipData[Index].BlipObject, Active);
		
		BlipData[Index].BlipActive = Active;
	}

	public void SetBlipAggro(int BlipID)
	{
		int index = GetBlipIndex(BlipID);
		if(index >= 0)
		{
			BlipData[index].BlipScale =  2;
		}
	}

	// Update blip scales
	private void UpdateBlipScales()
	{
		for (int i = 0; i < BlipData.Count; i++)
		{
			BlipData[i].BlipScale -= Time.deltaTime;
			BlipData[i].BlipScale = Mathf.Clamp(BlipData[i].BlipScale, 1f, 2f);
		}
	}
	
	private void Update()
	{
		// Exit if nothing to sync
		if (!IsRadarWorking)
		{
			return;
		}
		
		// Update the scales
		UpdateBlipScales();

		// Find player position and camera rotation
		Vector3 PlayerPosition = _player.transform.position;
		Quaternion CameraRotation = Camera.main.transform.rotation;
		
		// Horizontal rotation is calculated with the y value of the camera
		float SinusoidValue = 0;
		float CosinusoidValue = 0;
		if (DoRotate) 
		{
			SinusoidValue = Mathf.Sin(CameraRotation.eulerAngles.y * Mathf.Deg2Rad);
			CosinusoidValue = Mathf.Cos(CameraRotation.eulerAngles.y * Mathf.Deg2Rad);
		}

		// Iterate through all blips
		for (int i = 0; i < BlipData.Count; i++)
		{
			// Look for active blips
			if (BlipData[i].BlipActive)
			{
				// Show blip
				float BlipDistance = Vector3.Distance(PlayerPosition, BlipData[i].BlipEnemyHandler.transform.position);
				SetBlipStateAtPos(true, i);
				
				// Find the direction towards the enemy
				Vector3 Direction = (BlipData[i].BlipEnemyHandler.transform.position - PlayerPosition).normalized;
				
				if (BlipDistance <= RadarRange)
				{
					Vector2 NewPosition = new Vector2((Direction * (BlipDistance * ZoomLevel)).x, (
					                        	Direction * (BlipDistance * ZoomLevel)
					                      	).z);
					
					if (DoRotate) 
					{
						float OldX = NewPosition.x;
						float OldZ = NewPosition.y;
						NewPosition.x = CosinusoidValue * OldX - SinusoidValue * OldZ;
						NewPosition.y = SinusoidValue * OldX + CosinusoidValue * OldZ;
					}
					
					BlipData[i].BlipObject.transform.localPosition = NewPosition;
					
					UISprite Sprite = BlipData[i].BlipObject.GetComponent<UISprite>();
					Sprite.spriteName = "MinimapDot";
					Sprite.depth = 3;
				
					// Set the scale
					if (Sprite.width != Mathf.RoundToInt(5 * BlipData[i].BlipScale * ZoomLevel))
					{
						Sprite.width = Mathf.RoundToInt(5 * BlipData[i].BlipScale * ZoomLevel);
						Sprite.height = Mathf.RoundToInt(5 * BlipData[i].BlipScale * ZoomLevel);
					}

					// Apply color
					if (Sprite.color != BlipData[i].BlipColor)
					{
						Sprite.color = BlipData[i].BlipColor;
					}
				}
				else
				{
					Vector2 NewPosition = new Vector2((Direction * ((RadarRange) * ZoomLevel)).x, (
					                        	Direction * ((RadarRange) * ZoomLevel)
					                      	).z);
					
					if (DoRotate) 
					{
						float OldX = NewPosition.x;
						float OldZ = NewPosition.y;
						NewPosition.x = CosinusoidValue * OldX - SinusoidValue * OldZ;
						NewPosition.y = SinusoidValue * OldX + CosinusoidValue * OldZ;
					}
					
					BlipData[i].BlipObject.transform.localPosition = NewPosition;
					
					UISprite Sprite = BlipData[i].BlipObject.GetComponent<UISprite>();
					Sprite.spriteName = "MinimapDot";
					Sprite.depth = 2;

					// Set the scale
					Sprite.width = Mathf.RoundToInt(5 * BlipData[i].BlipScale * ZoomLevel);
					Sprite.height = Mathf.RoundToInt(5 * BlipData[i].BlipScale * ZoomLevel);

					// Apply color
					Sprite.color = BlipData[i].BlipColor;
				}
			}
		}
	}

	public void ZoomOut()
	{
		if (ZoomLevel < 1.5f)
		{
			ZoomLevel += 0.5f;
		}
	}

	public void ZoomIn()
	{
		if (ZoomLevel > 0.5f)
		{
			ZoomLevel -= 0.5f;
		}
	}
}
