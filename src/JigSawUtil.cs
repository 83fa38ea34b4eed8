/*
 * Turns a picture's configured iconFolder into the prefix used in piece asset paths, so
 * "icons/pic.png" becomes "pic". JIGSAW_PIECE_PATH then takes that prefix, the grid size and a
 * piece's x and y.
 */
using System;
using UnityEngine;
class JigSawUtil
{
    public static string GetJigsawPiecePrefix(int functionId,int pictureId)
    {
        var palyIcon = GPuzzleGamePictureConfig.getG(functionId, pictureId).iconFolder;
        //icon配置转为存储到本地的形式
        string[] splits = palyIcon.Split('/');
        //抠出png的名字
        var prefix = splits[splits.Length - 1].Replace(".png", "");
        return prefix;
    }
    
        
    public static string JIGSAW_PREFAB_PATH = "activityRes/puzzleRes/piece.prefab";
    public static string JIGSAW_PIECE_PATH = "activityRes/puzzleRes/{0}_{1}/piece_{2}_{3}.png";
    public static string JIGSAW_OUTLINE_PATH = "activityRes/puzzleRes/piece_outline_{0}.png";
    public static float JIGSAW_LIST_VALUE = 200;

}
