/*
 * Chooses sets of blocks to deal by simulating placements on occupancy copies of the board.
 * GetItemType handles two modes itself and hands the others to GetItemTypeByGenType; both sort
 * candidate blocks with CalcCanputDownList into blocks that fit nowhere, blocks that fit without
 * completing a line, and blocks that fit and complete one. Simulation runs on 0/1 grids built by
 * CloneMapGrid and advanced by PutItemInMapGrid, which places a block and clears full lines. Line
 * tests in CheckDestoryGrid read only itemType, and weighted picks go through
 * GetBlockByTypeNotSth, which avoids ids already chosen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace hotfix
{
    /// <summary>
    /// Declares no fields of its own; all state it reads or changes lives in its arguments or in
    /// TBlockManager.Instance, chiefly the live MapGrid that GetDesType marks for a moment.
    /// </summary>
    public class TBlockMUtil:Singleton<TBlockMUtil>
    {
        ///出生点设计逻辑
        public List<TBlockItemMainData> GetItemType(TBlockDefine.GenGroupType genGroupType,GBlockLevelConfig config)
        {
            // putAll deals three blocks in sequence, each chosen for the board left after the
            // previous one is placed and its full lines cleared.
            if (genGroupType == TBlockDefine.GenGroupType.putAll)
            {
                // A 0/1 occupancy copy of the live board, so the simulated placements below never
                // touch TBlockManager's grid.
                Dictionary<int, Dictionary<int, TBlockGridCell>> mapConfig = CloneMapGrid(TBlockManager.Instance.MapGrid, TBlockDefine.isFulledType.normal);
                List<TBlockItemMainData> lstblock1 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblock2 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblock3 = new List<TBlockItemMainData>();
                // The candidate pool for this mode is limited to the level's typeA ids.
                List<TBlockItemMainData> lstblockA = GetBlockTypeA(config);

                // lstblock1 receives blocks that fit nowhere, lstblock2 blocks that fit without
                // completing a line, and lstblock3 blocks that fit and complete one.
                CalcCanputDownList(ref lstblock1, ref lstblock2, ref lstblock3, mapConfig, lstblockA);
             
                List<TBlockItemMainData> genitem = new List<TBlockItemMainData>();
                // SepcialType2 is kept out of every pick, and each chosen id is appended so the
                // three results differ when the pool allows it.
                List<int> notList = new List<int>(){TBlockDefine.SepcialType2};
                // Prefer a block that fits but clears nothing; fall back to clearing blocks, then
                // to the whole typeA pool.
                if (lstblock2.Count == 0)
                {
                    if (lstblock3.Count > 0)
                    {
                       
                        lstblock2 = lstblock3;
                    }
                    else
                    {
                        lstblock2 = lstblockA;
                    }
                }
                List<TBlockItemMainData> lstOK = GetBlockNotSth(lstblock2, notList);
                // A uniform pick, not a percentage-weighted one. lstOK has entries whenever its
                // source list does, because GetBlockNotSth returns the whole list when every entry
                // is excluded.
                TBlockItemMainData block2 = lstOK[UnityEngine.Random.Range(0,lstOK.Count)];
                genitem.Add(block2);
                notList.Add(block2.id);
                // Advance the copy: place the chosen block, preferring a spot that completes a
                // line, then clear full lines before the next sort.
                mapConfig = PutItemInMapGrid(mapConfig, block2.id, true);
                
                List<TBlockItemMainData> lstblock1_2 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblock2_2 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblock3_2 = new List<TBlockItemMainData>();
                // Re-sort the typeA pool against the updated copy, with the same fallback order as
                // before.
                CalcCanputDownList(ref lstblock1_2, ref lstblock2_2, ref lstblock3_2, mapConfig, lstblockA);
                if (lstblock2_2.Count == 0)
                {
                    if (lstblock3_2.Count > 0)
                    {

                        lstblock2_2 = lstblock3_2;
                    }
                    else
                    {
                        lstblock2_2 = lstblockA;
                    }
                }
                lstOK = GetBlockNotSth(lstblock2_2, notList);
                TBlockItemMainData block2_1 = lstOK[UnityEngine.Random.Range(0, lstOK.Count)];
                genitem.Add(block2_1);
                notList.Add(block2_1.id);
                mapConfig = PutItemInMapGrid(mapConfig, block2_1.id, true);
                
                List<TBlockItemMainData> lstblock1_3 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblock2_3 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblock3_3 = new List<TBlockItemMainData>();
                // The third block is chosen for the board left after two placements.
                CalcCanputDownList(ref lstblock1_3, ref lstblock2_3, ref lstblock3_3, mapConfig, lstblockA);
                // Clearing blocks join the non-clearing list only when there are more than three
                // of them; with three or fewer they are offered only through the fallback to the
                // full typeA pool. Example: 4 clearing and 2 plain blocks give a pool of 6.
                if (lstblock3_3.Count > 3)
                {
                    for (int i = 0; i < lstblock3_3.Count; i++)
                    {
                        lstblock2_3.Add(lstblock3_3[i]);
                    }
                }
                if (lstblock2_3.Count == 0)
                {
                    lstblock2_3 = lstblockA;
                }
                lstOK = GetBlockNotSth(lstblock2_3, notList);
                // The last pick is neither added to the exclusions nor placed, since nothing
                // follows it.
                TBlockItemMainData block3 = lstOK[UnityEngine.Random.Range(0, lstOK.Count)];
                genitem.Add(block3);

                return genitem;

            }
            // destory2AndNot1All gives two blocks that can clear a line, then a third taken from
            // blocks that fit nowhere until a simulated clear frees space.
            if (genGroupType == TBlockDefine.GenGroupType.destory2AndNot1All)
            {
                List<TBlockItemMainData> lstblock1 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblock2 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblock3 = new List<TBlockItemMainData>();
                Dictionary<int, Dictionary<int, TBlockGridCell>> mapConfig = CloneMapGrid(TBlockManager.Instance.MapGrid, TBlockDefine.isFulledType.normal);
                List<TBlockItemMainData> genitem = new List<TBlockItemMainData>();
                List<int> notList = new List<int>() { TBlockDefine.SepcialType2 };
                // Sorted against the full library on a board copy.
                CalcCanputDownList(ref lstblock1, ref lstblock2, ref lstblock3, mapConfig, TBlockManager.Instance.GetConfig(false));
                // With no clearing block this branch returns nothing itself, and control reaches
                // GetItemTypeByGenType below with the same mode.
                if (lstblock3.Count == 0)
                {
                    lstblock3 = lstblock2;
                }
                else
                {
                  
                    // genitem starts empty, so both iterations run and add two weighted picks from
                    // the clearing list, the second avoiding the first's id when possible.
                    for (int i = 0; i < 2; i++)
                    {
                        if (i >= genitem.Count || genitem[i] == null)
                        {
                            TBlockItemMainData blocktem = GetBlockByTypeNotSth(lstblock3,notList);
                            genitem.Add(blocktem);
                            if (blocktem != null)
                            {
                                notList.Add(blocktem.id);
                            }
                        }
                    }
                    // Advance the copy with a uniform random clearing block, placed where it
                    // completes a line when possible; this block is drawn separately from the two
                    // picks above.
                    TBlockItemMainData block3 = lstblock3[UnityEngine.Random.Range(0, lstblock3.Count)];
                    mapConfig = PutItemInMapGrid(mapConfig, block3.id, true);
                    List<TBlockItemMainData> lstblock1_2 = new List<TBlockItemMainData>();
                    List<TBlockItemMainData> lstblock2_2 = new List<TBlockItemMainData>();
                    List<TBlockItemMainData> lstblock3_2 = new List<TBlockItemMainData>();
                    // Only the blocks that fit nowhere on the original board are re-tested, to
                    // find one that the simulated clear makes room for.
                    CalcCanputDownList(ref lstblock1_2, ref lstblock2_2, ref lstblock3_2, mapConfig, lstblock1);
                    TBlockItemMainData newblock;
                    // Fallback order for the third block: newly fitting non-clearing, newly
                    // fitting clearing, originally fitting non-clearing, then any original
                    // clearing block, and that last list is non-empty on this path.
                    if (lstblock2_2.Count > 0)
                    {
                        newblock = lstblock2_2[UnityEngine.Random.Range(0, lstblock2_2.Count)];
                    }
                    else if (lstblock3_2.Count > 0)
                    {
                        newblock = lstblock3_2[UnityEngine.Random.Range(0, lstblock3_2.Count)];
                    }
                    else if (lstblock2.Count > 0)
                    {
                        newblock = lstblock2[UnityEngine.Random.Range(0, lstblock2.Count)];
                    }
                    else
                    {
                        newblock = lstblock3[UnityEngine.Random.Range(0, lstblock3.Count)];
                    }
                    genitem.Add(newblock);
                    return genitem;

                }
            }
            
            // Every other mode, and destory2AndNot1All when nothing can clear a line.
            return GetItemTypeByGenType(genGroupType);

           

            
        }

        /// <summary>
        /// Builds a fresh MapWidth by MapHeight grid of new cells holding only coordinates and an
        /// itemType of 1 where the source cell counts as full for the given type, else 0. The
        /// source must hold every index in that range. Since the cells are new, writes to the
        /// result leave the source as it was.
        /// </summary>
        Dictionary<int, Dictionary<int, TBlockGridCell>> CloneMapGrid(Dictionary<int, Dictionary<int, TBlockGridCell>> sourceGrid,TBlockDefine.isFulledType type)
        {
            Dictionary<int, Dictionary<int, TBlockGridCell>> mapConfig = new Dictionary<int, Dictionary<int, TBlockGridCell>>();
            for (int w = 0; w < TBlockDefine.MapWidth; w++)
            {
                mapConfig.Add(w, new Dictionary<int, TBlockGridCell>());
                for (int h = 0; h < TBlockDefine.MapHeight; h++)
                {
                    TBlockGridCell cell = new TBlockGridCell();
                    cell.x = w;
                    cell.y = h;
                    mapConfig[w].Add(h, cell);

                    if (!sourceGrid[w][h].isFulledType(type))
                    {
                        mapConfig[w][h].itemType = 0;
                    }
                    else
                    {
                        mapConfig[w][h].itemType =1;
                    }
                   
                  
                }
            }
            return mapConfig;
        }

        /// <summary>
        /// Simulates dropping one block by id onto mapGrid and then clearing completed lines; it
        /// mutates and returns the same dictionary. With isdestroy the anchor is drawn at random
        /// from spots that complete a line, falling back to all valid spots; without it, from all
        /// valid spots.
        /// </summary>
        Dictionary<int, Dictionary<int, TBlockGridCell>> PutItemInMapGrid(Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid,int blockID, bool isdestroy)
        {

            TBlockItemMainData block1configone = TBlockManager.Instance.GetBlockConfig(blockID);
            // A scratch item with its own list of the block's cell offsets, filled from the
            // configured list.
            TBlockItem block1one = new TBlockItem();
            block1one.data = new TBlockItemMainData();
            block1one.data.cellpos = new List<Vector3>();
            for (int i = 0; i < block1configone.cellpos.Count; i++)
            {
                block1one.data.cellpos.Add(block1configone.cellpos[i]);
            }
            var (targetlst1, desttrylst1) = GetAllPutPoint(mapGrid, block1one, true);
            // (-1,-1) means no spot was found; then nothing is placed, but the line check below
            // still runs.
            Vector2Int minvec1 = new Vector2Int(-1, -1);
            if (isdestroy)
            {
                if (desttrylst1.Count > 0)
                {
                    minvec1 = desttrylst1[UnityEngine.Random.Range(0, desttrylst1.Count)];
                }
                else if (targetlst1.Count > 0)
                {
                    minvec1 = targetlst1[UnityEngine.Random.Range(0, targetlst1.Count)];
                }
            }
            else if (targetlst1.Count > 0)
            {
                minvec1 = targetlst1[UnityEngine.Random.Range(0, targetlst1.Count)];
            }
            if (minvec1.x != -1 && minvec1.y != -1)
            {
                // The anchor plus the block's offsets gives the board cells to mark as occupied.
                List<TBlockCalcMapGridIntData> calcdata = TBlockManager.Instance.GetOffSetPos(block1one,minvec1.x, minvec1.y);
                for (int i = 0; i < calcdata.Count; i++)
                {
                    mapGrid[calcdata[i].x][calcdata[i].y].itemType = 1;
                }
            }
            // Normal mode returns the cells of every full line in both directions; a cell where
            // two full lines cross appears twice, which makes no difference when zeroing.
            CheckDestroyGridResult des = CheckDestoryGrid(mapGrid, TBlockDefine.isFulledType.normal);
            if (des.cells != null && des.cells.Count > 0)
            {
                for (int i = 0; i < des.cells.Count; i++)
                {
                    mapGrid[des.cells[i].x][des.cells[i].y].itemType = 0;
                }
            }
            return mapGrid;


        }
        /// <summary>
        /// Returns every anchor where the block fits, and the subset where placing it would
        /// complete a line. Each anchor is tested by marking the block's cells on mapGrid,
        /// checking, and then setting those cells to 0, not to their earlier values, so mapGrid
        /// changes during the call.
        /// </summary>
        private (List<Vector2Int>, List<Vector2Int>) GetAllPutPoint(Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid, TBlockItem block, bool isAll)
        {
            List<Vector2Int> targetlst = new List<Vector2Int>();
            List<Vector2Int> doublelst = new List<Vector2Int>();
            (bool, List<Vector2Int>) calcresult = TBlockManager.Instance.CalcPutDownItem(mapGrid, block, true);
            bool putFlag = calcresult.Item1;
            List<Vector2Int> list = calcresult.Item2;
            if (putFlag == true)
            {

                for (int a = 0; a < list.Count; a++)
                {
                    Vector2Int point = list[a];
                    List<TBlockCalcMapGridIntData> calcdata = TBlockManager.Instance.GetOffSetPos(block,point.x, point.y);
                    for (int i = 0; i < calcdata.Count; i++)
                    {
                        mapGrid[calcdata[i].x][calcdata[i].y].itemType = 1;
                    }
                    // The temp mode of CheckDestoryGrid only reports whether some line is full,
                    // which is all this test needs.
                    if (CheckDestoryGrid(mapGrid, TBlockDefine.isFulledType.temp).candes == true)
                    {
                        var item = new Vector2Int(point.x, point.y);
                        doublelst.Add(item);
                        
                    }
                  
                    // Reset before the next anchor so the marks from one test do not carry into
                    // the next.
                    for (int i = 0; i < calcdata.Count; i++)
                    {
                        mapGrid[calcdata[i].x][calcdata[i].y].itemType = 0;
                    }



                }
            }
            // The full anchor list is returned even when putFlag is false.
            targetlst = list;
          
            
            return (targetlst, doublelst);
        }

        /// <summary>
        /// Handles the generation modes by sorting the full library against the live board. A mode
        /// whose needs are not met is downgraded: refreshItem to put, and put, put1AndNot2,
        /// put2AndNot1 and destory2AndNot1 to randInLib; a mode none of these branches handles gets
        /// an empty list. Results can hold null where a source list was empty.
        /// </summary>
        List<TBlockItemMainData> GetItemTypeByGenType(TBlockDefine.GenGroupType genGroupType)
        {
            List<TBlockItemMainData> lstblock1= new List<TBlockItemMainData>();
            List<TBlockItemMainData> lstblock2 = new List<TBlockItemMainData>();
            List<TBlockItemMainData> lstblock3 = new List<TBlockItemMainData>();
            CalcCanputDownList(ref lstblock1, ref lstblock2, ref lstblock3, TBlockManager.Instance.MapGrid, TBlockManager.Instance.GetConfig(false));

            // Ids already chosen, so later weighted picks avoid repeating them.
            List<int> destype = new List<int>();
            if (genGroupType == TBlockDefine.GenGroupType.refreshItem)
            {
               // refreshItem takes one clearing block first, then two from all fitting blocks,
               // clearing or not.
               if(lstblock3.Count >= 1)
               {
                    List<TBlockItemMainData> targets2 = new List<TBlockItemMainData>();
                    List<TBlockItemMainData> lstblockCom = new List<TBlockItemMainData>();
                    foreach (TBlockItemMainData b in lstblock2)
                    {
                        lstblockCom.Add(b);
                    }
                    foreach (TBlockItemMainData c in lstblock3)
                    {
                        lstblockCom.Add(c);
                    }
                    TBlockItemMainData item1 = GetBlockByTypeNotSth(lstblock3, destype);
                    targets2.Add(item1);
                    if (item1 != null)
                    {
                        destype.Add(item1.id);
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        TBlockItemMainData item = GetBlockByTypeNotSth(lstblockCom, destype);
                        targets2.Add(item);
                        if (item != null)
                        {
                            destype.Add(item.id);
                        }
                     
                    }
                    return targets2;
                }
                else
                {
                    // Not a return: the put branch below runs next with the downgraded mode.
                    genGroupType = TBlockDefine.GenGroupType.put;
                }
               
            }
            if(genGroupType == TBlockDefine.GenGroupType.put)
            {
                List<TBlockItemMainData> targets2 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblockCom = new List<TBlockItemMainData>();
                foreach (TBlockItemMainData b in lstblock2)
                {
                    lstblockCom.Add(b);
                }
                foreach (TBlockItemMainData c in lstblock3)
                {
                    lstblockCom.Add(c);
                }
                // Three distinct weighted picks when the pool holds three ids; with fewer,
                // GetBlockNotSth's fallback lets an id repeat. Example: pool {a,b} gives a, then
                // b, then the exclusion empties the list and a or b comes back.
                if (lstblockCom.Count >= 1)
                {
                    for(int i=0;i<3; i++)
                    {
                        TBlockItemMainData item = GetBlockByTypeNotSth(lstblockCom, destype);
                        targets2.Add(item);
                        if (item != null)
                        {
                            destype.Add(item.id);
                        }
                      
                    }
                    
                    return targets2;
                }
                else
                {
                    genGroupType = TBlockDefine.GenGroupType.randInLib;
                }

            }
            else if(genGroupType == TBlockDefine.GenGroupType.put1AndNot2)
            {
                List<TBlockItemMainData> targets2 = new List<TBlockItemMainData>();
                List<TBlockItemMainData> lstblockCom2 = new List<TBlockItemMainData>();
                foreach (TBlockItemMainData b in lstblock2)
                {
                    lstblockCom2.Add(b);
                }
                // Needs at least two fitting non-clearing blocks. It takes one weighted pick from
                // them with no exclusion, plus two smallest blocks from those that fit nowhere,
                // which can be the same block twice or null when none exist.
                if (lstblockCom2.Count >= 1&& lstblockCom2.Count>=2)
                {
                    targets2.Add(GetBlockByType(lstblockCom2));
                    for (int i = 0; i < 2; i++)
                    {
                        targets2.Add(GetBlockByTypeSizeMin(lstblock1));
                    }
                    return targets2;
                }
                else
                {
                    genGroupType = TBlockDefine.GenGroupType.randInLib;
                }
            }
            else if (genGroupType == TBlockDefine.GenGroupType.put2AndNot1)
            {
                List<TBlockItemMainData> targets2 = new List<TBlockItemMainData>();
                // Two fitting non-clearing blocks, distinct when there are at least two, plus the
                // smallest one that fits nowhere. When every block fits, it takes three picks from
                // the fitting non-clearing list instead.
                if (lstblock1.Count >= 1 && lstblock2.Count >= 1)
                {
                    TBlockItemMainData item1 = GetBlockByTypeNotSth(lstblock2, destype);
                    targets2.Add(item1);
                    if (item1 != null)
                    {
                        destype.Add(item1.id);
                    }
                    TBlockItemMainData item = GetBlockByTypeNotSth(lstblock2, destype);
                    targets2.Add(item);
                    targets2.Add(GetBlockByTypeSizeMin(lstblock1));
                    return targets2;
                }
                else if (lstblock1.Count == 0 && lstblock2.Count >= 1)
                {
                    TBlockItemMainData item = GetBlockByTypeNotSth(lstblock2, destype);
                    targets2.Add(item);
                    if (item != null)
                    {
                        destype.Add(item.id);
                    }
                    TBlockItemMainData item2 = GetBlockByTypeNotSth(lstblock2, destype);
                    targets2.Add(item2);
                    if (item2 != null)
                    {
                        destype.Add(item2.id);
                    }
                    targets2.Add(GetBlockByTypeNotSth(lstblock2, destype));
                    return targets2;
                }
                else
                {
                    genGroupType = TBlockDefine.GenGroupType.randInLib;
                }
            }
            else if (genGroupType == TBlockDefine.GenGroupType.destory2AndNot1)
            {
                List<TBlockItemMainData> targets2 = new List<TBlockItemMainData>();
                // Two clearing blocks plus the smallest block that fits nowhere; both lists must
                // be non-empty.
                if (lstblock1.Count >= 1 && lstblock3.Count >= 1)
                {
                    TBlockItemMainData item1 = GetBlockByTypeNotSth(lstblock3, destype);
                    targets2.Add(item1);
                    if (item1 != null)
                    {
                        destype.Add(item1.id);
                    }
                    TBlockItemMainData item = GetBlockByTypeNotSth(lstblock3, destype);
                    targets2.Add(item);
                    targets2.Add(GetBlockByTypeSizeMin(lstblock1));
                    return targets2;
                }
                else
                {
                    genGroupType = TBlockDefine.GenGroupType.randInLib;
                }
            }
            // The first pick comes from fitting blocks and the other two from the whole library.
            // Each later pick is made only while the entry before it is non-null: a null first
            // pick leaves a single null, and a null second pick stops the list at two entries.
            if (genGroupType == TBlockDefine.GenGroupType.randInLib|| genGroupType == TBlockDefine.GenGroupType.rand)
            {
                List<TBlockItemMainData> targets2 = new List<TBlockItemMainData>();
                 // Reset so that for this mode only SepcialType2 and this mode's own picks are
                 // excluded.
                 destype = new List<int>() { TBlockDefine.SepcialType2 };
                 List<TBlockItemMainData> lstblockCom = new List<TBlockItemMainData>();
                 foreach (TBlockItemMainData b in lstblock2)
                {
                    lstblockCom.Add(b);
                }
                 foreach (TBlockItemMainData c in lstblock3)
                {
                    lstblockCom.Add(c);
                }
                TBlockItemMainData item = GetBlockByTypeNotSth(lstblockCom, destype);
                targets2.Add(item);
                if (item != null)
                {
                    destype.Add(item.id);
                }
                for (int i = 0; i < 2; i++)
                {
                    if(i < targets2.Count && targets2[i] != null)
                    {
                        TBlockItemMainData item1 = GetBlockByTypeNotSth(TBlockManager.Instance.GetConfig(false), destype);
                        targets2.Add(item1);
                        if (item1 != null)
                        {
                            destype.Add(item1.id);
                        }
                       
                    }
                   
                }

                return targets2;
            }
           
            // Reached only by a mode that none of the branches above handles.
            return new List<TBlockItemMainData>();
        }
        /// <summary>
        /// Sorts allblock into the three lists, appending to what the caller passed without
        /// clearing first. Fit is tested against mapGrid, while the clearing test in CalcCanDestory
        /// scans TBlockManager.Instance.MapGrid. It also writes each entry's desType: an empty
        /// dictionary, or the clearing counts for lstblock3 members. SepcialType2 never goes into
        /// lstblock1 but can land in the other two.
        /// </summary>
        private void CalcCanputDownList(ref List<TBlockItemMainData> lstblock1, ref List<TBlockItemMainData> lstblock2, ref List<TBlockItemMainData> lstblock3, Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid,List<TBlockItemMainData> allblock)
        {
                for (int i = 0; i < allblock.Count; i++)
                {
                    TBlockItemMainData confingData = allblock[i];
                    TBlockItem block = new TBlockItem();
                    block.data = new TBlockItemMainData();
                    block.id = confingData.id;
                    block.data.cellpos = confingData.cellpos;
                    confingData.desType = new Dictionary<TBlockDefine.DestroyType, int>();
                    // Only Item1, whether the block fits anywhere, is used here.
                    bool canputDown = TBlockManager.Instance.CalcPutDownItem(mapGrid, block, false).Item1;
                    if (canputDown)
                    {
                        (bool, Dictionary<TBlockDefine.DestroyType, int>) candestory = CalcCanDestory(block);
                        if (candestory.Item1)
                        {
                            confingData.desType = candestory.Item2;
                            lstblock3.Add(confingData);
                        }
                        else
                        {
                            lstblock2.Add(confingData);
                        }
                    }
                    else
                    {
                    if (confingData.id != TBlockDefine.SepcialType2)
                    {
                        lstblock1.Add(confingData);
                    }
                    }
                }
           
        }
        /// <summary>
        /// True when any line kind has a positive count; the counts are returned either way.
        /// </summary>
        private (bool, Dictionary<TBlockDefine.DestroyType, int>) CalcCanDestory(TBlockItem blockItem)
        {
            bool candestory = false;

            Dictionary<TBlockDefine.DestroyType, int> desTypecount = CalcPutDownItemDestoryType(blockItem);
            foreach (var item in desTypecount)
            {
                if (item.Value > 0)
                {
                    candestory = true;
                    break;
                }

            }
            return (candestory, desTypecount);
        }

        /// <summary>
        /// Tries the block at every anchor of the live board and, at each anchor where it fits,
        /// adds the line kinds that placement would complete. GetDesType yields 0 or 1 per kind, so
        /// each total counts anchors. Example: completing a full line along h at 2 anchors and one
        /// along w at 1 anchor gives row 2 and column 1; grid stays 0 because CheckDestoryGrid
        /// never sets it.
        /// </summary>
        private Dictionary<TBlockDefine.DestroyType, int> CalcPutDownItemDestoryType(TBlockItem blockItem)
        {
            Dictionary<TBlockDefine.DestroyType, int> desTypecount = new Dictionary<TBlockDefine.DestroyType, int>();
            desTypecount[TBlockDefine.DestroyType.row] = 0;
            desTypecount[TBlockDefine.DestroyType.column] = 0;
            desTypecount[TBlockDefine.DestroyType.grid] = 0;
            for (int x = 0; x < TBlockDefine.MapWidth; x++)
            {
                for (int y = 0; y < TBlockDefine.MapHeight; y++)
                {
                    List<TBlockCalcMapGridIntData> calcdata = TBlockManager.Instance.GetOffSetPos(blockItem,x, y);
                    bool canPutDown = TBlockManager.Instance.CalcCanPutDown(TBlockManager.Instance.MapGrid,calcdata);
                    if(!canPutDown)
                        continue;
                    Dictionary<TBlockDefine.DestroyType, int> destype = GetDesType(calcdata);
                    if (destype != null && destype.Count > 0)
                    {
                        foreach (var des in destype)
                        {
                            // Adds this anchor's 0 or 1 per kind into the running totals, whose
                            // three keys are preset above.
                            desTypecount[des.Key] = desTypecount[des.Key] + destype[des.Key];
                        }
                    }
                 
                }
            }
            return desTypecount;

        }
        /// <summary>
        /// Marks the block's cells temp-full on the live grid, asks CheckDestoryType in temp mode
        /// which line kinds would be complete, then clears the marks. The marks must be cleared
        /// after each check, or later temp checks would see these cells as full.
        /// </summary>
        private Dictionary<TBlockDefine.DestroyType, int> GetDesType(List<TBlockCalcMapGridIntData> point)
        {
            for (int i = 0; i < point.Count; i++)
            {
                TBlockManager.Instance.MapGrid[point[i].x][point[i].y].SetTempFull(true);
            }
            CheckDestroyGridResult desResult = CheckDestoryType(TBlockManager.Instance.MapGrid, TBlockDefine.isFulledType.temp);
            for (int i = 0; i < point.Count; i++)
            {
                TBlockManager.Instance.MapGrid[point[i].x][point[i].y].SetTempFull(false);
            }
            return desResult.destype;
        }

       


        /// <summary>
        /// Runs the line check on a copy built for the given fullness type. temp returns only the
        /// line kinds and whether any line is complete. Other types return the full lines and the
        /// cells to clear, taken from the copy and mapped back to the cells of mapGrid so callers
        /// act on the real cells.
        /// </summary>
        public CheckDestroyGridResult CheckDestoryType(Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid, TBlockDefine.isFulledType type)
        {
            Dictionary<int, Dictionary<int, TBlockGridCell>> mapConfig = CloneMapGrid(mapGrid, type);
            if (TBlockDefine.isFulledType.temp == type)
            {
                return CheckDestoryGrid(mapConfig,type);
            }

            CheckDestroyGridResult res = CheckDestoryGrid(mapConfig,type);
            List<TBlockGridCell> desCells = new List<TBlockGridCell>();
            if (res.cells != null && res.cells.Count > 0)
            {
                for (int i = 0; i < res.cells.Count; i++)
                {
                    // Same coordinates, but the caller's cell object rather than the copy's.
                    desCells.Add(mapGrid[res.cells[i].x][res.cells[i].y]);
                }

                
            }
            res.cells = desCells;
            return res;
        }
        /// <summary>
        /// Reads only mapGrid's itemType, and type only chooses the shape of the result. The first
        /// pass finds each w whose cells are filled for every h, the second each h filled for every
        /// w, and each line's scan stops at its first empty cell. temp records 0 or 1 per kind plus
        /// candes and leaves cells unset; other types record line indexes in V and H and the cells
        /// of those lines, but no kinds.
        /// </summary>
        private CheckDestroyGridResult CheckDestoryGrid(Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid, TBlockDefine.isFulledType type)
        {
            bool candestory = false;
            Dictionary<TBlockDefine.DestroyType, int> destype = new Dictionary<TBlockDefine.DestroyType, int>();
            if (TBlockDefine.isFulledType.temp == type)
            {
                destype[TBlockDefine.DestroyType.row] = 0;
                destype[TBlockDefine.DestroyType.column] = 0;
                destype[TBlockDefine.DestroyType.grid] = 0;

            }
            CheckDestroyGridDestroyLine line = new CheckDestroyGridDestroyLine();
            line.H = new List<int>();
            line.V = new List<int>();
            List<TBlockGridCell> cells = new List<TBlockGridCell>();
            for (int w = 0; w < TBlockDefine.MapWidth; w++)
            {
                for (int h = 0; h < TBlockDefine.MapHeight; h++)
                {
                    if (mapGrid[w][h].itemType == 0)
                    {
                        break;
                    }
                    // Reached only when every cell at this w, this last one included, is
                    // non-empty, so the whole line is full.
                    if (h == TBlockDefine.MapHeight - 1)
                    {
                        if (TBlockDefine.isFulledType.temp == type)
                        {
                            destype[TBlockDefine.DestroyType.row] = 1;
                            candestory = true;
                        }
                        else
                        {
                            line.V.Add(w);
                            for (int i = 0; i < TBlockDefine.MapHeight; i++)
                            {
                                cells.Add(mapGrid[w][i]);

                            }
                        }

                    }
                }
            }
            for (int h = 0; h < TBlockDefine.MapHeight; h++)
            {
                for (int w = 0; w < TBlockDefine.MapWidth; w++)
                {
                    if (mapGrid[w][h].itemType == 0)
                    {
                        break;
                    }
                    if (w == TBlockDefine.MapWidth - 1)
                    {
                        if (TBlockDefine.isFulledType.temp == type)
                        {
                            destype[TBlockDefine.DestroyType.column] = 1;
                            candestory = true;
                        }
                        else
                        {
                            line.H.Add(h);
                            for (int i = 0; i < TBlockDefine.MapWidth; i++)
                            {
                                cells.Add(mapGrid[i][h]);
                            }
                        }

                    }
                }
            }

            CheckDestroyGridResult res = new CheckDestroyGridResult();
            if (TBlockDefine.isFulledType.temp == type)
            {
                res.destype = destype;
                res.candes = candestory;
            }
            else
            {
                res.cells = cells;
                res.DestroyLine = line;
            }
            return res;


        }
        /// <summary>
        /// Returns the four cells of the 2 by 2 square starting at (startswidth, startsheight), in
        /// w-major order, when all four are non-empty, and an empty list as soon as one is empty.
        /// Both start + 1 indexes must exist in mapGrid.
        /// </summary>
        public List<TBlockGridCell> CheckNieBlock(Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid, int startswidth, int startsheight, TBlockDefine.isFulledType type)
        {
            List<TBlockGridCell> graidlst = new List<TBlockGridCell>();
            for (int i = startswidth; i < startswidth + 2; i++)
            {
                for (int j = startsheight; j < startsheight + 2; j++)
                {
                    TBlockGridCell blockgrid = mapGrid[i][j];

                    graidlst.Add(blockgrid);
                    if (mapGrid[i][j].itemType == 0)
                    {
                        // One empty cell rules out the square, so the cells gathered so far are
                        // dropped.
                        graidlst.Clear();
                        return graidlst;
                    }
                }
            }
            return graidlst;

        }


        /// <summary>
        /// Weighted pick by percentage. An empty list returns null. Example: percentages 10 and 30
        /// give a total of 40 and a roll of 0..39; rolls 0..9 pick the first entry and 10..39 the
        /// second. With a total of 0 the roll is 0 and the first entry is picked.
        /// </summary>
        private TBlockItemMainData GetBlockByType(List<TBlockItemMainData> config)
        {
            int totalprobable = 0;
            for (int i = 0; i < config.Count; i++)
            {
                totalprobable += config[i].percentage;

            }
            int randomNum = UnityEngine.Random.Range(0, totalprobable);

            int total = 0;
            for (int i = 0; i < config.Count; i++)
            {
                total += config[i].percentage;
                if (randomNum < total || totalprobable == 0)
                {
                    return config[i];
                }
            }
            return null;
        }

        /// <summary>
        /// A weighted pick that avoids the ids in notID where possible. If every candidate is
        /// excluded the whole list is used, so an excluded id can come back; an empty config gives
        /// null.
        /// </summary>
        public TBlockItemMainData GetBlockByTypeNotSth(List<TBlockItemMainData> config, List<int> notID)
        {
            List<TBlockItemMainData> lsttarget = GetBlockNotSth(config, notID);
            return GetBlockByType(lsttarget);
        }

        /// <summary>
        /// Keeps, in order, the entries whose id is not in notID. Example: ids {3,5,7} with notID
        /// {5} give {3,7}; with notID {3,5,7} nothing survives, so all three are returned.
        /// </summary>
        private List<TBlockItemMainData> GetBlockNotSth(List<TBlockItemMainData> config, List<int> notID)
        {

            List<TBlockItemMainData> lsttarget = new List<TBlockItemMainData>();
            for (int i = 0; i < config.Count; i++)
            {
                bool canuse = true;
                for (int j = 0; j < notID.Count; j++)
                {

                    if (notID[j] == config[i].id)
                    {
                        canuse = false;
                        break;
                    }
                }
                if (canuse == true)
                {

                    lsttarget.Add(config[i]);
                }
            }

            if (lsttarget.Count == 0)
            {
                for (int i = 0; i < config.Count; i++)
                {

                    lsttarget.Add(config[i]);

                }
            }
            return lsttarget;
        }
        /// <summary>
        /// Looks up each typeA id in the library, in typeA order, and adds every matching entry, so
        /// a repeated id appears twice and an unknown id is skipped. The entries are the same
        /// objects as in the list GetConfig returned.
        /// </summary>
        List<TBlockItemMainData> GetBlockTypeA(GBlockLevelConfig config)
        {
            int[] gen = config.typeA;
            List<TBlockItemMainData> lsttarget = new List<TBlockItemMainData>();
            var l1 = TBlockManager.Instance.GetConfig(false);
            for (int i = 0; i < gen.Length; i++)
            {
              
                for (int j = 0; j < l1.Count; j++)
                {
                    if (l1[j].id == gen[i])
                    {
                        lsttarget.Add(l1[j]);
                    }
                }
            }

           
            return lsttarget;
        }

        /// <summary>
        /// A uniform pick among the entries with the smallest size; an empty list gives null.
        /// Example: sizes 3, 2, 2 give a minimum of 2 and one of the two size-2 entries, each with
        /// equal chance.
        /// </summary>
        TBlockItemMainData GetBlockByTypeSizeMin(List<TBlockItemMainData> config)
        {
            if(config.Count> 0)
            {
                int minsize = 100;
                for (int i = 0; i < config.Count; i++)
                {
                    if (config[i].size < minsize)
                    {
                        minsize = config[i].size;
                    }

                }
                List<TBlockItemMainData> lsttarget = new List<TBlockItemMainData>();
                for (int i = 0; i < config.Count; i++)
                {
                    if (config[i].size == minsize)
                    {
                        lsttarget.Add( config[i]);
                    }

                }
                int selected = UnityEngine.Random.Range(0, lsttarget.Count);
                return lsttarget[selected];
            }
            return null;
            
        }



    }
}
