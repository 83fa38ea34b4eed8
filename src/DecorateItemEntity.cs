/*
 * Represents one placed decoration on a grid. It holds its cell (gridPosX, gridPosY), a rotation
 * flag and its config. It loads its asset, places it through DecorateControl and registers with
 * BuildingEventSystem to receive touch and drag events. In edit mode a drag moves the item one
 * cell at a time toward one of its eight neighbouring cells, and a rotation swaps the width and
 * depth of its footprint. A selection sprite turns green or red depending on overlap, which also
 * sets canSave. Outside edit mode a touch plays the item's effects.
 */
using UnityEngine;
using ShineEngine;
using System;
using Newtonsoft.Json.Linq;

public class DecorateItemEntity: BuildEntityBase, IDragEvent, IBuildingEvent
{
    public int InstanceId;
     public int gridPosX;
     public int gridPosY;
     public bool isRotate;
     public GDecorateItemConfig decorateItemConfig;
     private DecorateItemPosData m_decorateItemPosData;
     
     public DecorateNpcEntity NpcEntity;
     private DecorateEffectControl effectControl;
     
     /// <summary>
     /// Writes the current cell and rotation back into the shared position data, so isChanged
     /// reports false afterwards unless the id is -1. The object names are rebuilt because they
     /// embed the instance id.
     /// </summary>
     public void saveDecerateItemData(int instanceId)
     {
         InstanceId = instanceId;
         m_decorateItemPosData.rotate = this.isRotate;
         m_decorateItemPosData.pos = new int[] { gridPosX, gridPosY };
         if (m_gameobject != null)
         {
             m_gameobject.name = "decorate_" + decorateItemConfig.id.ToString() + "_" + InstanceId.ToString();
         }
         if (selectStateObj != null)
         {
             selectStateObj.name = "select_" + InstanceId.ToString();
         }
     }
 
     protected GameObject elementObj;
     private ShineEngine.SList<BuildItemNodeBase> m_nodeArray = new ShineEngine.SList<BuildItemNodeBase>();
     
     /// <summary>
     /// pos must hold at least two values: x at index 0 and y at index 1. When the config is
     /// missing, the constructor logs and returns before a resource path is set.
     /// </summary>
     public DecorateItemEntity(int instanceId, DecorateItemPosData decorateItemPosData)
     {
         InstanceId = instanceId;
         m_decorateItemPosData = decorateItemPosData;
         
         this.isRotate = decorateItemPosData.rotate;
         this.gridPosX = decorateItemPosData.pos[0];
         this.gridPosY = decorateItemPosData.pos[1];

         this.decorateItemConfig = GDecorateItemConfig.getG(decorateItemPosData.itemId);
         if (this.decorateItemConfig == null)
         {
             Ctrl.localLog("decorate item don't exist!!!,  itemId:" + decorateItemPosData.itemId.ToString());
             return;
         }
         if (this.decorateItemConfig.decorateType == 3)
         {
             origSortingOrder = -1;
         }
         SetResPath(decorateItemConfig.resPath);
     }
 
     
     /// <summary>
     /// 是否正在拖拽
     /// </summary>
     private bool isDragging = false;
 
     /// <summary>
     /// 拖拽前暂存的数据
     /// </summary>
     private int tmpPosX;
     private int tmpPosY;

     private bool tmpRotate;
 
     /// <summary>
     /// 拖拽前准备
     /// </summary>
     private void beforeDrag()
     {
         // A snapshot is taken only while the current spot does not overlap. A drag that starts
         // from an overlapping spot therefore falls back to the last clean snapshot.
         if (Singleton<DecorateControl>.Instance.isOverlay(this) == false)
         {
             tmpPosX = gridPosX;
             tmpPosY = gridPosY;
             tmpRotate = isRotate;
         }
     }
 
     /// <summary>
     /// 撤销到拖拽前
     /// </summary>
     private void backChange()
     {
         // Restores the cell and rotation saved in beforeDrag. entityRotate is called only when
         // the rotation flag differs, because each call flips the visual once. canSave is set to
         // true without an overlap check, on the basis that the saved spot was clean.
         if (m_decorateItemPosData == null)
         {
             return;
         }
         gridPosX = tmpPosX;
         gridPosY = tmpPosY;
         if (isRotate != tmpRotate) {
             entityRotate();
             isRotate = tmpRotate;
         }
         refreshTallPos();
 
         setSelectStateAvaliable(true);
     }
     
     public void changeRotation()
     {
         
         // The flag is flipped first because isOverlay and isInArea read the footprint through
         // getRealGridX and getRealGridY. On either failure it is flipped back and a tip is shown,
         // leaving the visual untouched.
         isRotate = !this.isRotate;
         if (Singleton<DecorateControl>.Instance.isOverlay(this) == true)
         {
             isRotate = !this.isRotate;
             HGameUI.getTips().showText(GTextEnum.Decorate_not_rotate, new Vector3(), TipColorEnum.RED);
             return;
         }
         if (isInArea(this.gridPosX, this.gridPosY) == false)
         {
             isRotate = !this.isRotate;
             HGameUI.getTips().showText(GTextEnum.Decorate_not_rotate, new Vector3(), TipColorEnum.RED);
             return;
         }
         entityRotate();

         refreshTallPos();
         setSelectStateAvaliable();
     }
     
      /// <summary>
      /// Places the item at its resting height. The centre is the cell plus half the footprint: for
      /// cell (4, 2) with a 2×3 footprint, the centre (5, 3.5) is passed to getPosByAnchor.
      /// </summary>
      private void refreshPos()
      {
          float x = gridPosX + (getRealGridX() / 2f);
          float y = gridPosY + (getRealGridY() / 2f);
          Vector3 pos = Singleton<DecorateControl>.Instance.getPosByAnchor(x, y);
          pos.y = originY;
          this.m_gameobject.transform.localPosition = pos;
          refreshSelectPos1();
      }
      /// <summary>
      /// Same centre as refreshPos, but lifted by tallPosY and shifted by tallPosZ. It is used
      /// while the item is selected or dragged; hideSelectState drops the item back with
      /// refreshPos.
      /// </summary>
      private void refreshTallPos()
      {
          float x = gridPosX + (getRealGridX() / 2f);
          float y = gridPosY + (getRealGridY() / 2f);
          Vector3 pos = Singleton<DecorateControl>.Instance.getPosByAnchor(x, y);
          pos.y = originY + DecorateConst.tallPosY;
          pos.z = pos.z + DecorateConst.tallPosZ;
          this.m_gameobject.transform.localPosition = pos;
          refreshSelectPos1();
      }
      /// <summary>
      /// When rotated, the config's X and Y sizes swap, so a 2×3 item covers 3×2 cells.
      /// </summary>
      public int getRealGridX()
      {
          if (isRotate == false)
          {
              return decorateItemConfig.gridX;
          }
          else
          {
              return decorateItemConfig.gridY;
          }
      }
  
      public int getRealGridY()
      {
          if (isRotate == false)
          {
              return decorateItemConfig.gridY;
          }
          else
          {
              return decorateItemConfig.gridX;
          }
      }
      
      public bool isChanged()
      {
          // An id of -1 always counts as changed.
          if (InstanceId == -1)
          {
              return true;
          }
          if (this.gridPosX == m_decorateItemPosData.pos[0] &&
              this.gridPosY == m_decorateItemPosData.pos[1] &&
              this.isRotate == m_decorateItemPosData.rotate)
          {
              return false;
          }
          return true;
      }
      /// <summary>
      /// 实例化rotation
      /// </summary>
      private void entityRotate()
      {
          Vector3 lossyRotation = Quaternion.AngleAxis(180, Vector3.up) * m_gameobject.transform.rotation.eulerAngles;
          m_gameobject.transform.rotation = Quaternion.Euler(-lossyRotation.x, -lossyRotation.y, lossyRotation.z);
          refreshSelectRotation();
          if (elementObj != null)
          {
              for (int i = 0; i < elementObj.transform.childCount; ++i)
              {
                  var child = elementObj.transform.GetChild(i);
                  child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, -child.localPosition.z); 
                  child.localRotation = Quaternion.Euler(-child.localRotation.eulerAngles.x, -child.localRotation.eulerAngles.y, child.localRotation.eulerAngles.z);
              }
          }
          RotateNpc();
      }

      protected override void LoadComplete(UnityEngine.Object obj)
      {
          base.LoadComplete(obj);
          // If the load produced no object, registration and setup are skipped.
          if(this.transform == null)  
              return;
          elementObj = this.transform.Find("element").gameObject;
          initBuildItem();
          m_gameobject.name = "decorate_" + decorateItemConfig.id.ToString() + "_" + InstanceId.ToString();
          // originY is read before reparenting, from the loaded object's own local position, and
          // is later used as the resting height.
          originY = m_gameobject.transform.localPosition.y;
          m_gameobject.transform.SetParent(Singleton<DecorateControl>.Instance.DecorateRoot);
          // The asset loads unrotated, so a saved rotated item is flipped once here before being
          // placed.
          if (isRotate)
          {
              entityRotate();
          }
          
          refreshPos();

          Singleton<BuildingEventSystem>.Instance.AddDragEntity(this);
          Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);
          // Items whose footprint lies outside the allowed area cannot be selected or dragged.
          canEdit = isInArea(gridPosX, gridPosY);
          if (this.loadComplete != null)
          {
              // loadComplete is a one-shot callback and is cleared after it runs.
              this.loadComplete();
              this.loadComplete = null;
          }
          
          LoadNpc(decorateItemConfig, m_gameobject);
          // The effect controller is built only once, even if the asset reloads.
          if (null == effectControl)
          {
              effectControl = new DecorateEffectControl();
              effectControl.Init(this);
          }
      }
      
      /// <summary>
      /// Wraps every child of element except the one named "effect" in a node from
      /// BuildItemNodeFactory. Children for which the factory returns null are skipped.
      /// </summary>
      private void initBuildItem()
      {
          var effect = elementObj.transform.Find("effect");
          m_nodeArray.clear();
          for (int i = 0, n = elementObj.transform.childCount; i < n; i++)
          {
              var child = elementObj.transform.GetChild(i);
              if (child == effect)
                  continue;

              BuildItemNodeBase spineNode = BuildItemNodeFactory.CreateBuildItemNode(child.gameObject);
              if (spineNode == null)
                  continue;
              m_nodeArray.add(spineNode);
              spineNode.SetLoadComplete(spineLoadComplete);
          }
      }

      public GameObject GetCurrentObject()
      {
          return elementObj;
      }

      
      private bool canEdit = false;
      public bool canSave;
      
      private float originY;
      
      private GameObject selectStateObj;
      private int origSortingOrder;

      /// <summary>
      /// The selection sprite is created on first use under DecorateRoot. Its size is the footprint
      /// times the grid size, with width taken from getRealGridY and height from getRealGridX.
      /// </summary>
      public void showSelectState()
      {
          if (selectStateObj == null)
          {
              selectStateObj = LoadControl.getAsset(GGlobal.decorateEdit);
              selectStateObj.transform.SetParent(Singleton<DecorateControl>.Instance.DecorateRoot);
              selectStateObj.transform.name = "select_" + InstanceId.ToString();
              selectStateObj.GetComponent<SpriteRenderer>().size =
                  new Vector2(getRealGridY(), getRealGridX()) * GGlobal.decorateGridSize;
          }
          selectStateObj.SetActive(true);

          setSelectStateAvaliable();
          refreshTallPos();
      }
      
      
      
      private void refreshSelectPos()
      {
          if (selectStateObj == null)
          {
              return;
          }

          Vector3 pos = this.m_gameobject.transform.localPosition;
          pos.y = 0;
          selectStateObj.transform.localPosition = pos;
      }
      /// <summary>
      /// The sprite follows the item horizontally but always sits at the lifted height tallPosY.
      /// </summary>
      private void refreshSelectPos1()
      {
          if (selectStateObj == null)
          {
              return;
          }

          Vector3 pos = this.m_gameobject.transform.localPosition;
          pos.y = DecorateConst.tallPosY;
          selectStateObj.transform.localPosition = pos;
      }
      private void refreshSelectRotation()
      {
          if (selectStateObj == null)
          {
              return;
          }

          Vector3 lossyRotation = Quaternion.AngleAxis(180, Vector3.up) * selectStateObj.transform.rotation.eulerAngles;
          selectStateObj.transform.rotation = Quaternion.Euler(-lossyRotation.x, -lossyRotation.y, lossyRotation.z);
      }
      public void hideSelectState()
      {
          if (selectStateObj != null)
          {
              selectStateObj.SetActive(false);
          }
          refreshPos();
      }
      /// <summary>
      /// An overlap turns the sprite red and blocks saving; otherwise the sprite is green and
      /// saving is allowed.
      /// </summary>
      private void setSelectStateAvaliable()
      {
          if (Singleton<DecorateControl>.Instance.isOverlay(this) == true)
          {
              setSelectStateAvaliable(false);
              return;
          }
          setSelectStateAvaliable(true);
      }
      private void setSelectStateAvaliable(bool avaliable)
      {
          if (selectStateObj != null)
          {
              selectStateObj.GetComponent<SpriteRenderer>().color = avaliable ? Color.green : Color.red;
          }
          // canSave is updated even when no selection sprite exists.
          canSave = avaliable;
      }
      public void OnTouchUp(GameObject collider) 
      {
          // Outside edit mode a touch only plays the interactive effects; in edit mode it selects
          // the item unless a drag is in progress.
          if (Singleton<DecorateControl>.Instance.IsEditMode == false)
          {
              effectControl.Play();
          }
          if (canEdit == false || Singleton<DecorateControl>.Instance.IsEditMode == false)
          {
              Ctrl.localLog("不可点击");
              return;
          }
         
          if (isDragging)
          {
              return;
          }
         
          Singleton<DecorateControl>.Instance.setCurChooseEntity(this);
      }
      public void Click(GameObject collider) { }
      public void StartLongClick(GameObject collider) { }
      public void EndLongClick(GameObject collider) { }
      public void DoubleClick(GameObject collider) { }

      private Vector3 curMovePos;
      public void StartDrag(GameObject collider) {
          if (canEdit == false)
          {
              Ctrl.localLog("不可拖拽");
              return;
          }

          // The dragging flag gates both Drag and EndDrag, so a drag refused here produces no
          // movement.
          isDragging = true;
          
          beforeDrag();
          
          // curMovePos is the pointer-driven target in world space. It accumulates deltas
          // separately from the item, which moves only in whole cells.
          curMovePos = m_gameobject.transform.position;
          Singleton<DecorateControl>.Instance.setCurChooseEntity(this);
          
          refreshBorderPos();
      }
      public void EndDrag(GameObject collider) 
      {
          // A drag that never showed a selection sprite is ignored on release.
          if (selectStateObj == null)
          {
              return;
          }
          if (isDragging == false)
          {
              return;
          }

          isDragging = false;

          // When the final spot overlaps, the item returns to where it was before the drag.
          if (canSave == false)
          {
              backChange();
          }
      }

      public void Drag(Vector3 deltaPosition)
      {
          if (isDragging == false)
              return;
          if (Singleton<DecorateControl>.Instance.CheckCanDrag(this) == false)
              return;
          // Mathf.Cos(1.0471976f) is 0.5, so the vertical world delta is doubled before being laid
          // onto the ground plane as forward movement. For example, 0.3 becomes 0.6 along
          // Vector3.forward.
          Vector3 worldDeltaPosition = BuildUtils.ScreenToWorld(Singleton<CameraMoveControl>.Instance.mainCamera, deltaPosition);
          var worldDeltaPosition2d = new Vector3(worldDeltaPosition.x,
              worldDeltaPosition.y/Mathf.Cos(1.0471976f)) ; 
          var projectVector = worldDeltaPosition2d.x * Vector3.right + worldDeltaPosition2d.y * Vector3.forward ;
         
          curMovePos += projectVector;
          Vector3 posDelta = curMovePos - m_gameobject.transform.position;
          BorderGrid moveBorderGrid = null;
          // When the target is within 1 unit of the item, the item snaps only if the target is
          // within 0.5 of a neighbour point. For larger jumps the nearest neighbour is always
          // chosen, so the item follows one cell per Drag call.
          if (posDelta.magnitude < 1)
          {
              for (int i = 0; i < borderPos.Count; ++i)
              {
                  if ((borderPos[i].borderPos - curMovePos).magnitude < 0.5f)
                  {
                      moveBorderGrid = borderPos[i];
                      break;
                  }
              }
          }
          else
          {
              float smallMagnitude = int.MaxValue;
              for (int i = 0; i < borderPos.Count; ++i)
              {
                  float curMagnitude = (borderPos[i].borderPos - curMovePos).magnitude;
                  if (curMagnitude < smallMagnitude)
                  {
                      moveBorderGrid = borderPos[i];
                      smallMagnitude = curMagnitude;
                  }
              }
          }

          if (moveBorderGrid == null)
          {
              return;
          }

          // A step that would leave the allowed area is dropped. The colour and the neighbour
          // points are still refreshed.
          if (isInArea(gridPosX + moveBorderGrid.deltaX, gridPosY + moveBorderGrid.deltaY))
          {
              this.gridPosX = this.gridPosX + moveBorderGrid.deltaX;
              this.gridPosY = this.gridPosY + moveBorderGrid.deltaY;
              refreshTallPos();
          }

          setSelectStateAvaliable();
          refreshBorderPos();
      }
      
      private bool isInArea(int gridX, int gridY)
      {
          return Singleton<DecorateControl>.Instance.isInArea(gridX, gridY, getRealGridX(), getRealGridY());
      }
      
      public string getGridIds()
      {
          return Singleton<DecorateControl>.Instance.getGridIds(gridPosX, gridPosY, getRealGridX(), getRealGridY());
      }
      

      /// <summary>
      /// Pairs a one-cell step (deltaX, deltaY, each -1, 0 or 1) with the world point of that
      /// neighbouring cell.
      /// </summary>
      class BorderGrid
      {
          public int deltaX;
          public int deltaY;
          public Vector3 borderPos;

          public BorderGrid(int x, int y, Vector3 pos)
          {
              deltaX = x;
              deltaY = y;
              borderPos = pos;
          }
      }
      
      private SList<BorderGrid> borderPos = new SList<BorderGrid>(8);

      /// <summary>
      /// 刷新邻边位置
      /// </summary>
      private void refreshBorderPos()
      {
          borderPos.clear();
          for (int i = -1; i < 2; ++i)
          {
              for (int j = -1; j < 2; ++j)
              {
                  if (i == 0 && j == 0)
                      continue;
                  Vector3 middlePos = m_gameobject.transform.position + DecorateConst.right * (i * DecorateConst.deltaGrid);
                  middlePos += DecorateConst.down * (j * DecorateConst.deltaGrid);
                  borderPos.add(new BorderGrid(i, j, middlePos));
              }
          }
      }

      private int loopTime = GGlobal.loopBuildSpeakTime;

      /// <summary>
      /// An npcId of 0 means the item has no NPC. The NPC arrives in a callback: its navigation
      /// agent is disabled, it is attached under the "anchor" child or else the root, placed and
      /// hidden, and a click on it shows its speech. The item is registered by NPC id right away,
      /// before the callback runs.
      /// </summary>
      private void LoadNpc(GDecorateItemConfig config, GameObject go)
      {
          if (config.npcId == 0)
          {
              return;
          }
          Singleton<CharaterControl>.Instance.GetDecorateNpcById(config.npcId, npcEntity =>
          {
              this.NpcEntity = npcEntity;
              
              npcEntity.navMeshAgent.enabled = false;
              var anchor = go.transform.Find("anchor");
              npcEntity.transform.parent = anchor == null ? go.transform : anchor;
              npcEntity.transform.position = anchor == null ? go.transform.position : anchor.position;
              
              if(config.speakIds.Length !=0)
                  npcEntity.SetSpeakIds(config.speakIds);
              RotateNpc();
              
              npcEntity.clickAction = () =>
              {
                  NpcClick(npcEntity);
              };
              npcEntity.SetVisible(false);
          });
          
          Singleton<DecorateControl>.Instance.AddDecorateItemByNpcId(config.npcId, this);
      }

      /// <summary>
      /// Uses npcPos[0] as the local (x, z) position when unrotated and npcPos[1] when rotated,
      /// with zero if that entry is absent. It then turns the NPC horizontally to face away from
      /// the UI camera.
      /// </summary>
      private void RotateNpc()
      {
          var config = decorateItemConfig;
          if(NpcEntity == null ||  config == null || config.npcPos.Length == 0)
              return;
          Vector3 spawnPos = new Vector3(config.npcPos[0][0],0, config.npcPos[0][1]);;
          Vector3 spawnPos1 = new Vector3();
          if (config.npcPos.Length > 1)
              spawnPos1 = new Vector3(config.npcPos[1][0],0, config.npcPos[1][1]);;
          NpcEntity.transform.localPosition = isRotate == false ? spawnPos : spawnPos1;

          var uiCameraPos = ShineEngine.UIControl.getUICameraComponent().transform.position;
          NpcEntity.transform.forward  =  new Vector3(NpcEntity.transform.position.x, 0,NpcEntity.transform.position.z) - new Vector3(uiCameraPos.x, 0, uiCameraPos.z);
      }
      
      private void NpcClick(DecorateNpcEntity npcEntity)
      {
          npcEntity.ShowBuildSpeakId();
      }

      public bool HasNpc()
      {
          return NpcEntity != null;
      }

      public System.Action loadComplete;

      /// <summary>
      /// Effects are cleared and the NPC link removed before the entity is destroyed. The selection
      /// sprite is not a child of the item, so it is destroyed separately.
      /// </summary>
      public void dispose()
      {
          effectControl?.Clear();
          this.NpcEntity = null;
          if (decorateItemConfig != null)
              Singleton<DecorateControl>.Instance.RemoveDecorateItemByNpcId(decorateItemConfig.npcId, this);
          this.Destroy();
          if (selectStateObj != null)
          {
              GameObject.Destroy(selectStateObj);
          }
      }

      public void StopAllEffect()
      {
          effectControl?.Stop();
      }
}
