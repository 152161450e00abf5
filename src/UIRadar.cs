/*
 * Shows enemies as NGUI sprite dots on a top-down radar around the player. SetBlip creates or
 * recolours one blip per ID, picking the colour from the enemy's AI state, while RemoveBlip hides
 * blips and ClearBlips destroys them. Each physics step, FixedUpdate places every active blip at
 * the enemy's offset from the player, scaled by zoomLevel, and pins it to the rim beyond
 * radarRange. It can also turn the blips with the main camera's yaw. All methods share the blip
 * list, and FixedUpdate draws nothing until a player is known.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRadar : MonoBehaviour
{

   [Header("Blip")]
   public GameObject blip;
   public bool doRotate;

   [Header("Color state")]
   public Color deadBlipColor;
   public Color idleBlipColor;
   public Color suspectBlipColor;
   public Color seenBlipColor;


   /// <summary>
   /// Set by either SetPlayer overload. While it is null, FixedUpdate draws nothing.
   /// </summary>
   private PlayerDamage _player;
   private UISprite _radarPlayer;
   private UISprite _radarInner;

   // the radar range is the range in world, the zoom level is the scaling factor
   public float radarRange = 220f;
   public float zoomLevel = 0.75f;     // smaller number is smaller on screen
   /// <summary>
   /// Base blip size in pixels before BlipScale and zoomLevel are applied. A BlipScale of 2 at zoom
   /// 0.75 gives RoundToInt(30*2*0.75) = 45.
   /// </summary>
   public float scaleK = 30f;

   /// <summary>
   /// Holds one entry per blip ID. RemoveBlip hides entries but does not remove them, so indices
   /// stay stable until ClearBlips empties the list.
   /// </summary>
   private List<StoredBlipData> _blipData = new List<StoredBlipData>();

   /// <summary>
   /// Looks up the player only once. The first call with no player wipes all existing blips, then
   /// reads the Player from the LevelDataLoader on the object tagged DataLoader.
   /// </summary>
   void SetPlayer()
   {
      if (_player != null) return;
      ClearBlips();

      GameObject dataLoaderObj = GameObject.FindGameObjectWithTag("DataLoader");
      GameObject playerObj = dataLoaderObj.GetComponent<LevelDataLoader>().Player;

      _player = playerObj.GetComponent<PlayerDamage>();
   }

   void FixedUpdate()
   {
      if (_player == null || Camera.main == null) return;

      UpdateBlipScales();

      Vector3 p = _player.transform.position;
      Quaternion q = Camera.main.transform.rotation;
      float sinRotationToTurn = 0f;
      float cosRotationToTurn = 0f;
      if(doRotate)
      {
          // The angle is the camera yaw minus 180 degrees. Combined with negating the point below,
          // this turns the offset by the camera yaw. For example, yaw 180 gives sin 0 and cos 1,
          // so the point only flips sign.
          sinRotationToTurn = Mathf.Sin(((q.eulerAngles.y - 180) * Mathf.Deg2Rad));
          cosRotationToTurn = Mathf.Cos(((q.eulerAngles.y - 180) * Mathf.Deg2Rad));
      }

      for (int i = 0; i < _blipData.Count; i++)
      {
         if (!_blipData[i].BlipActive)
         {
            continue;
         }
         float dist = Vector3.Distance(p, _blipData[i].BlipEnemyHandler.transform.position);

         // Re-activates the GameObject each step for every blip still flagged active.
         SetBlipStateAtPos(true, i);

         Vector3 dir = (_blipData[i].BlipEnemyHandler.transform.position - p).normalized;

         // Inside the range, the dot sits at distance times zoomLevel. An enemy 100 units away at
         // zoom 0.75 lands 75 units from the centre.
         if (dist <= radarRange)
         {
            // Takes the world X and Z of the offset and drops the height, giving a top-down view.
            Vector2 effectivePos = new Vector2((dir * (dist * zoomLevel)).x, (dir * (dist * zoomLevel)).z);
            if(doRotate)
            {
                float rotX = effectivePos.x * -1;
                float rotY = effectivePos.y * -1;
                effectivePos.x = cosRotationToTurn * rotX - sinRotationToTurn * rotY;
                effectivePos.y = sinRotationToTurn * rotX + cosRotationToTurn * rotY;

            }
            _blipData[i].BlipObject.transform.localPosition = effectivePos;

            UISprite blipSprite = _blipData[i].BlipObject.GetComponent<UISprite>();
            blipSprite.spriteName = "MinimapDot";
            blipSprite.depth = 9;
            // Rewrites the size only when the rounded value changes, unlike the out-of-range
            // branch, which sets it every step.
            if (blipSprite.width != Mathf.RoundToInt(scaleK * _blipData[i].BlipScale * zoomLevel))
            {
               blipSprite.width = Mathf.RoundToInt(scaleK * _blipData[i].BlipScale * zoomLevel);
               blipSprite.height = Mathf.RoundToInt(scaleK * _blipData[i].BlipScale * zoomLevel);
            }
            if (blipSprite.color != _blipData[i].BlipColor)
            {
               blipSprite.color = _blipData[i].BlipColor;
            }
         }
         else
         {
            // Beyond radarRange the dot keeps its direction but is pinned at 220 × 0.75 = 165
            // units with the defaults, so distant enemies ride the rim.
            Vector2 effectivePos = new Vector2((dir * (radarRange * zoomLevel)).x, (dir * (radarRange * zoomLevel)).z);

            if(doRotate)
            {
                float rotX = effectivePos.x * -1f;
                float rotY = effectivePos.y * -1f;
                effectivePos.x = cosRotationToTurn * rotX - sinRotationToTurn * rotY;
                effectivePos.y = sinRotationToTurn * rotX + cosRotationToTurn * rotY;

            }

            _blipData[i].BlipObject.transform.localPosition = effectivePos;

            UISprite blipSprite = _blipData[i].BlipObject.GetComponent<UISprite>();
            blipSprite.spriteName = "MinimapDot";
            blipSprite.depth = 9;
            blipSprite.width = Mathf.RoundToInt(scaleK * _blipData[i].BlipScale * zoomLevel);
            blipSprite.height = Mathf.RoundToInt(scaleK * _blipData[i].BlipScale * zoomLevel);
            blipSprite.color = _blipData[i].BlipColor;

         }
      }



      
   }

   /// <summary>
   /// Does nothing for indices past the end, and otherwise keeps the GameObject and the BlipActive
   /// flag in step.
   /// </summary>
   void SetBlipStateAtPos(bool active, int index)
   {
      if (_blipData.Count <= index) return;
      NGUITools.SetActive(_blipData[index].BlipObject, active);
      _blipData[index].BlipActive = active;
   }

   public void SetBlip(int blipID, EnemyAI blipEnemyAI, EnemyAI.AIState enemyState)
   {
        SetPlayer();
        //Try to find pre-existing blip id
        int blipIndex = GetBlipIndex(blipID);
        // AI states not listed below keep the idle colour.
        Color newBlipColor = idleBlipColor;
        switch (enemyState)
        {
            case EnemyAI.AIState.Dead:
                newBlipColor = deadBlipColor;
                break;
            case EnemyAI.AIState.Idle:
                newBlipColor = idleBlipColor;
                break;
            case EnemyAI.AIState.SuspectsPlayer:
                newBlipColor = suspectBlipColor;
                break;
            case EnemyAI.AIState.SeenPlayer:
                newBlipColor = seenBlipColor;
                break;
        }

        //if it exists
        if (blipIndex >= 0)
        {
            _blipData[blipIndex].BlipActive = true;
            NGUITools.SetActive(_blipData[blipIndex].BlipObject, true);
            _blipData[blipIndex].BlipColor = newBlipColor;
        }
        else
        {
            //if it doesnt exist
            GameObject aBlip = NGUITools.AddChild(gameObject, blip);
            _blipData.Add(new StoredBlipData(blipID, blipEnemyAI, aBlip));

            blipIndex = GetBlipIndex(blipID);
            _blipData[blipIndex].BlipColor = newBlipColor;

        }


   }

   /// <summary>
   /// Searches linearly and returns the first matching entry, or -1 when the ID is unknown.
   /// </summary>
   public int GetBlipIndex(int blipID)
   {
      for (int i = 0; i < _blipData.Count; i++)
      {
         if (_blipData[i].BlipID == blipID)
         {
            return i;
         }
      }

      return -1;
   }

   /// <summary>
   /// Shrinks every blip by one unit per second of step time, held between 1 and 2, so any larger
   /// BlipScale decays back to base size.
   /// </summary>
   void UpdateBlipScales()
   {
      for (int i = 0; i < _blipData.Count; i++)
      {
         _blipData[i].BlipScale -= Time.deltaTime;
         _blipData[i].BlipScale = Mathf.Clamp(_blipData[i].BlipScale, 1, 2);
      }
   }

   /// <summary>
   /// Hides the blip but keeps its entry, so a later SetBlip with the same ID reuses it.
   /// </summary>
   public void RemoveBlip(int blipID)
   {
      int blipIndex = GetBlipIndex(blipID);
      if (blipIndex >= 0)
      {
         SetBlipStateAtPos(false, blipIndex);
         _blipData[blipIndex].BlipActive = false;
      }
   }

   public void ClearBlips()
   {
      for (int i = 0; i < _blipData.Count; i++) { RemoveBlip(i); }

      // Destroys every blip object and empties the list, so later IDs get fresh blips.
      foreach (StoredBlipData blip in _blipData)
      {
         NGUITools.SetActive(blip.BlipObject, false);
         NGUITools.Destroy(blip.BlipObject);
      }

      _blipData.Clear();

   }

   /// <summary>
   /// Assigns the player directly, skipping the clearing and lookup done by the parameterless
   /// overload.
   /// </summary>
   public void SetPlayer(PlayerDamage playerDamage)
   {
      _player = playerDamage;
   }


}
