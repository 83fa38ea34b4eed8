/*
 * Holds plain data for listed puzzle pieces and pictures. JigsawPieceItem keeps a piece id,
 * picture id and grid cell, and UnlockPieceItem marks it unlocked and fires fadeAnim at most once,
 * clearing it after the call.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

public class JigsawPieceItem
{
    public int _id;
    public int _pictureid;
    public JigsawCoordinate Coordinate;
    public Boolean isunLocked=false;
    public Action<int> fadeAnim;

    public JigsawPieceItem()
    { }
    public JigsawPieceItem(int id, int pictureid, JigsawCoordinate coordinate)
    { 
        this._id=id;
        this._pictureid=pictureid;
        this.Coordinate=coordinate;
    }
    //解锁碎片
    public void UnlockPieceItem(int pieceId)
    {
        isunLocked = true;
        if (fadeAnim != null)
        {
            fadeAnim(pieceId);
            fadeAnim = null;
        }
    }
}

public class JigsawMapItem
{
    public int _pictureId;
    public bool isTransparent;

    public JigsawMapItem(){}
}
