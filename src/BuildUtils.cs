/*
 * Static helpers for the building scene that share no state beyond the screen margin. The
 * camera-facing helpers go through CameraMoveControl's main camera or UIControl's UI camera. Some
 * render off-screen and read the pixels back, and others convert pixel distances using the
 * camera's orthographic size. The rest are plain lookups over arrays and config tables.
 */
using System;
using ShineEngine;
using UnityEngine;

public class BuildUtils
{
    /// <summary>
    /// Margin in pixels that IsInScreen strips from each screen edge.
    /// </summary>
    public static int screenSpace = 50; // 屏幕边界
    public const string UnLockSpineName = "UnLock";//解锁动画
    public const string BuildTaskActionSpineName = "BuildTaskAction";//建筑指定移动动画
    public static string[] spineNameArray = new string[] { BuildUtils.UnLockSpineName, BuildUtils.BuildTaskActionSpineName };

    /// <summary>
    /// 获取随机数
    /// </summary>
    /// <param name="contents">随机内容</param>
    /// <param name="random">随机内容对应的权重（不填为相同概率）</param>
    /// <returns></returns>
    public static int GetRandom(int[] contents, int[] random)
    {
        int len = 0;//总概率
        int index = 0;//现在选择的索引
        if (random == null || random.Length == 0)
        {
            // Unweighted case: Random.Range with ints excludes the upper bound, so each content
            // index is equally likely.
            index = UnityEngine.Random.Range(0, contents.Length);
        }
        else
        {
            // Weighted case: sum the weights, draw 0..sum-1, then walk the running total and take
            // the first index whose total exceeds the draw. Weights {1,3}: sum 4, draw 0 picks
            // index 0, and draws 1 to 3 pick index 1. If all weights are 0 the draw is 0, nothing
            // exceeds it, and index stays 0.
            for (int i = 0; i < random.Length; i++)
            {
                len += random[i];
            }
            int rdn = UnityEngine.Random.Range(0, len);
            len = 0;
            for (int i = 0; i < random.Length; i++)
            {
                len += random[i];
                if (rdn < len)
                {
                    index = i;
                    break;
                }
            }
        }
        return contents[index];
    }

    /// <summary>
    /// position对应的坐标点是否在屏幕上的点
    /// </summary>
    /// <param name="position">世界坐标</param>
    /// <returns></returns>
    public static bool IsInScreen(Vector3 position)
    {
        if (Singleton<CameraMoveControl>.Instance.mainCamera == null)
        {
            return false;
        }
        Vector3 screenPosition = Singleton<CameraMoveControl>.Instance.mainCamera.WorldToScreenPoint(position);
        // Strict comparisons against the margin: on a 1920-wide screen, x must lie strictly
        // between 50 and 1870.
        if (screenPosition.x > screenSpace && screenPosition.x < Screen.width - screenSpace &&
            screenPosition.y > screenSpace && screenPosition.y < Screen.height - screenSpace)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// position对应的坐标点是否在屏幕上的点
    /// </summary>
    /// <param name="position">世界坐标</param>
    /// <returns></returns>
    public static bool IsInScreen(float[] position)
    {
        // The array must hold at least x, y and z.
        return IsInScreen(new Vector3(position[0], position[1], position[2]));
    }

    /// <summary>
    /// 获取当前窗口的截图
    /// </summary>
    /// <param name="uiCamera">截取UICamera</param>
    /// <returns> 截取区域 </returns>
    public static Texture2D GetScreenShotTexture(bool uiCamera = true, Rect rect = default(Rect))
    {
        // An unset Rect means the whole screen.
        if (rect == default(Rect))
        {
            rect = new Rect(0, 0, Screen.width, Screen.height);
        }

        Camera camera;
        int depth;
        if (uiCamera)
        {
            // The UI camera gets a target with no depth buffer, the main camera a 16-bit one.
            depth = 0;
            camera = UIControl.getUICamera().GetComponent<Camera>();
        }
        else
        {
            depth = 16;
            camera = Singleton<CameraMoveControl>.Instance.mainCamera;
        }

        //截图获得图片
        RenderTexture renderTexture = new RenderTexture((int)rect.width, (int)rect.height, depth);
        // The camera renders once into the off-screen target, which is then made active so
        // ReadPixels copies from it rather than from the screen.
        camera.targetTexture = renderTexture;
        camera.Render();
        RenderTexture.active = renderTexture;
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false); // 大图画布
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();
        // Both bindings are cleared before the target is destroyed, so the camera draws to the
        // screen again.
        camera.targetTexture = null;
        RenderTexture.active = null;
        UnityEngine.MonoBehaviour.DestroyImmediate(renderTexture);
        return screenShot;
    }

    /// <summary>
    /// 获取当前窗口的截图
    /// </summary>
    /// <returns>截图文件</returns>
    public static Texture2D GetScreenShotTexture(Vector2 textureRect)
    {
        // Same capture, using only the UI camera and a size measured from the origin, with no
        // depth buffer.
        Rect rect = new Rect(0, 0, textureRect.x, textureRect.y);
        RenderTexture renderTexture = new RenderTexture((int)rect.width, (int)rect.height, 0);
        Camera camera = UIControl.getUICamera().GetComponent<Camera>();
        camera.targetTexture = renderTexture;
        camera.Render();
        RenderTexture.active = renderTexture;
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false); // 大图画布
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();
        camera.targetTexture = null;
        RenderTexture.active = null;
        UnityEngine.MonoBehaviour.DestroyImmediate(renderTexture);
        return screenShot;
    }

    /// <summary>
    /// 是否两个坐标的是同一个
    /// </summary>
    public static bool isSamePosition(Vector3 srcPos, float[] destPos)
    {
        // Exact float equality, so positions that differ by rounding count as different; destPos
        // needs three elements.
        if (srcPos.x == destPos[0] &&
            srcPos.y == destPos[1] &&
            srcPos.z == destPos[2])
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否是Hero
    /// </summary>
    /// <param name="npcId"></param>
    /// <returns></returns>
    public static bool IsHero(int npcId)
    {
        for (int i = 0; i < GGlobal.heroIds.Length; i++)
        {
            if (GGlobal.heroIds[i] == npcId)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsNpc(int itemId)
    {
        if (GNPCCharaterConfig.getG(itemId) != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取屏幕长度的世界距离
    /// </summary>
    /// <param name="screenLength"></param>
    /// <returns></returns>
    private static float ScreenToWorld(Camera camera, float screenLength)
    {
        // Reduces to 2 * orthographicSize / Screen.height world units per pixel, since
        // Screen.width cancels out: size 5 on a 1000-pixel-tall screen turns 100 pixels into 1
        // unit.
        return Screen.width / (Screen.height * 1f) * camera.orthographicSize / (Screen.width / 2f) * screenLength;
    }

    public static Vector3 ScreenToWorld(Camera camera, Vector2 screenDelta)
    {
        float x = ScreenToWorld(camera, screenDelta.x);
        float y = ScreenToWorld(camera, screenDelta.y);
        return (Vector2.right * x + Vector2.up * y);
    }

    public static Vector3 CameraScreenToWorld(Camera camera, Vector2 screenDelta)
    {

        var worldScreenDelta = -ScreenToWorld(camera, screenDelta);
        // The delta is negated, and its vertical part goes onto the forward axis divided by cos
        // 60° = 0.5, so 1 unit of screen y becomes 2 units along z.
        return worldScreenDelta.x * Vector3.right + worldScreenDelta.y / Mathf.Cos(60 * Mathf.Deg2Rad) * Vector3.forward;
    }
}
