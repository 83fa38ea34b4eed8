using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Video;
using ShineEngine;
using UnityEngine.UI;
using System.IO;
using TriPeaks.Global;
/// <summary>
/// Plays one clip into a RenderTexture shown on the component's RawImage, trying a bundle, then
/// Resources, then a cached or downloaded file. The callback receives (finished, skipped): (false,
/// false) on any failure, (true, isSkip) when playback ends or is skipped.
/// </summary>
public class VideoPlayTool
{
    private UIElement_videoComponent _model;
    private VideoPlayer _videoPlayer;
    private Action<bool, bool> _callBack;
    private bool _isAutoHide = false;
    private Action<float, int> _progressCallBack;//进度条
    private int _gridIndex;//gridIndex

    public VideoPlayer Player => _videoPlayer;
    private string _videoPath;

    public bool IsPlaying = false;

    private bool _isBundle = false;
    public bool IsDownloading = false;
    public VideoPlayTool(UIElement_videoComponent videoComponent)
    {
        _model = videoComponent;
        _model.Button_skip.click = OnClickButtonSkip;
        IsPlaying = false;
        _isBundle = false;
        IsDownloading = false;
    }

    public void SetProgressCallBack(int gridIndex)
    {
        this._gridIndex = gridIndex;
        this._progressCallBack = this._progressCallBack;
    }

    /// <summary>
    /// Tries Resources first. If no clip is found there, it falls through to the local cache or the
    /// CDN download.
    /// </summary>
    public void PlayVideo(string videoPath, bool needSkip, Action<bool, bool> callback = null,bool isAutoHide = true)
    {
        _callBack = callback;
        _videoPath = videoPath;
        _isAutoHide = isAutoHide;
        _model.Button_skip.setActive(needSkip); 
        if (needSkip)
        {
            _model.Text_skip.setString((GTextEnum.Click_skip));    
        }
        LoadResourceVideo(_videoPath);
    }
    /// <summary>
    /// Tries the bundle first. If that fails, it falls back to Resources and then to the cache or
    /// download path, as PlayVideo does.
    /// </summary>
    public void PlayBundleVideo(string videoPath, bool needSkip, Action<bool, bool> callback, bool isAutoHide = true)
    {
        _callBack = callback;
        _videoPath =  videoPath;
        _isAutoHide = isAutoHide;
        _model.Button_skip.setActive(needSkip);
        if (needSkip)
        {
            _model.Text_skip.setString((GTextEnum.Click_skip));
        }
        LoadBundleVideo(_videoPath);
    }

    private void LoadBundleVideo(string videoPath)
    {
        try
        {
         
            // The catch only covers exceptions thrown while loadOne itself runs. A resource that
            // is not a VideoClip falls back through the callback instead.
            LoadControl.loadOne(videoPath, () => {
                
                var res = LoadControl.getResource(videoPath);
                var video = res as UnityEngine.Video.VideoClip;
                
                if (null != video)
                {
                    // Marks the clip as bundle-owned so PlayFinished unloads it afterwards.
                    this._isBundle = true;
                    PlayerVideoRes(video);
                }
                else
                {
                    LoadResourceVideo(videoPath);
                }
                
                
            });
        }
        catch
        {
            LoadResourceVideo(videoPath);
        }
    }
    private void LoadResourceVideo(string videoPath)
    {
        var video = Resources.Load(videoPath) as UnityEngine.Video.VideoClip;
        
        if (null != video)
        {
            PlayerVideoRes(video);
            return;
        }
        
        PlayVideoUrl();
    }
    private void PlayerVideoRes(UnityEngine.Video.VideoClip video)
    {
        try
        {
            _videoPlayer = _model.videoplay.transform.GetComponent<VideoPlayer>();
            var videoTex = _model.videotex.transform.GetComponent<RawImage>();
            // Fits the largest base-aspect rectangle inside the screen. For example, if scaleRate
            // were 0.5625 on a 1080x2400 screen, then 0.45 < 0.5625, so the height becomes 1080 /
            // 0.5625 = 1920.
            float scaleRate = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
            int width = BaseSetting.Real_Width;
            int height = BaseSetting.Real_Height;
            if ((float)width / height >= scaleRate)
            {
                width = (int)(height * scaleRate);
            }
            else
            {
                height = (int)(width / scaleRate);
            }
            _model.videotex.transform.sizeDelta = new Vector2(width, height);
            // Each play allocates a RenderTexture at the fitted size.
            RenderTexture target = new RenderTexture(width, height, 0, RenderTextureFormat.Default);
            _videoPlayer.targetTexture = target;
            videoTex.texture = target;
            // Failure is reported only after the texture is wired, so the panel keeps the new
            // target even when no clip arrives.
            if(null == video)
            {
                Ctrl.localLog("没有加载到视频:"+_videoPath);
                _callBack?.Invoke(false, false);
                return;
            }
            _videoPlayer.clip = video;
            _videoPlayer.playbackSpeed = 1.0f;
            // Audio goes to the AudioSource only when music is on. Background music is paused once
            // the clip is prepared and resumed in PlayFinished.
            if(MainC.audio.musicSwitch)
            {
                _videoPlayer.SetTargetAudioSource(0, _videoPlayer.GetComponent<AudioSource>());
            }
            _videoPlayer.prepareCompleted += (source) =>
            {
                if (MainC.audio.musicSwitch)
                {
                    GMainC.audio.pauseMusic(true, false);
                }
            };
            
            _model.setActive(true);
            _videoPlayer.gameObject.SetActive(true);
            _videoPlayer.Play();
            IsPlaying = true;
            // IsPlaying must still be true when PlayFinished runs, because PlayFinished returns
            // immediately otherwise. It is cleared only afterwards.
            _videoPlayer.loopPointReached += (source) => 
            {
                PlayFinished();
                IsPlaying = false;
            };
        }
        catch
        {
            _callBack?.Invoke(false, false);
        }
    }
    /// <summary>
    /// Needs an active parent to host the coroutine. If the parent is missing or inactive, nothing
    /// starts and the callback is never invoked.
    /// </summary>
    private void PlayVideoUrl()
    {
        if (null != _model.parent && null != _model.parent.gameObject &&
        _model.parent.gameObject.activeSelf)
        {
            _model.parent.gameObject.GetComponent<MonoBehaviour>().StartCoroutine(loadVideo(_videoPath));
        }
    }
    /// <summary>
    /// Plays a file path or URL with the same aspect fitting as PlayerVideoRes.
    /// </summary>
    private void PlayVideoUrl(string url)
    {
        try
        {
            _videoPlayer = _model.videoplay.transform.GetComponent<VideoPlayer>();
            var videoTex = _model.videotex.transform.GetComponent<RawImage>();
            float scaleRate = ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
            int width = BaseSetting.Real_Width;
            int height = BaseSetting.Real_Height;
            if ((float)width / height >= scaleRate)
            {
                width = (int)(height * scaleRate);
            }
            else
            {
                height = (int)(width / scaleRate);
            }
            RenderTexture target = new RenderTexture((int)width, (int)height, 0, RenderTextureFormat.Default);
            _videoPlayer.targetTexture = target;
            videoTex.texture = target;
            _videoPlayer.url = url;
            _videoPlayer.playbackSpeed = 1.0f;
            if (MainC.audio.musicSwitch)
            {
                _videoPlayer.SetTargetAudioSource(0, _videoPlayer.GetComponent<AudioSource>());
            }
            _videoPlayer.prepareCompleted += (source) =>
            {
                if (MainC.audio.musicSwitch)
                {
                    GMainC.audio.pauseMusic(true, false);
                }
            };

            _model.setActive(true);
            _videoPlayer.gameObject.SetActive(true);
            _videoPlayer.Play();
            IsPlaying = true;
            _videoPlayer.loopPointReached += (source) =>
            {
                PlayFinished();
                IsPlaying = false;
            };
        }
        catch
        {
            _callBack?.Invoke(false, false);
        }
        
    }
    /// <summary>
    /// 加载视频
    /// </summary>
    /// <param name="videoPath"></param>
    IEnumerator loadVideo(string videoPath)
    {
        // videoPath is used both as the CDN suffix and as the file name under
        // persistentDataPath/video.
        string url = getCDNResourcePath(videoPath);
         
        //默认缓存目录
        string cachePath = Application.persistentDataPath+ "/video";

        if (!Directory.Exists(cachePath))
        {
            Directory.CreateDirectory(cachePath);
        }

        //检查文件是否存在
        if (File.Exists(cachePath + @"/" + videoPath))
        {
            //本地存在
            cachePath = cachePath + @"/" + videoPath;
            PlayVideoUrl(cachePath);
        }
        else
        {
           
            // Without a connection there is nothing to play, so the caller gets (false, false).
            if (!HGameC.player.hsystem.checkOnline())
            {
                _callBack?.Invoke(false, false);

                yield break;
            }

            IsDownloading = true;
            
            //本地不存在 请求url
            var wwwLocalDir = new WWW(url);
            // Reports download progress once per frame to the progress callback, if one is set,
            // along with _gridIndex.
            while (!wwwLocalDir.isDone)
            {
                Ctrl.localLog(wwwLocalDir.progress);
                if(null!= _progressCallBack)
                {
                    _progressCallBack.Invoke(wwwLocalDir.progress, _gridIndex);
                }
                yield return 1;
            }
            yield return wwwLocalDir;
            
            IsDownloading = false;

            // On error nothing is written, so the next attempt downloads again.
            if (!string.IsNullOrEmpty(wwwLocalDir.error))
            {
                Ctrl.localLog("请求失败");
                _callBack?.Invoke(false, false);
            }
            else
            {
                // File.Create overwrites any partial file. Playback starts from the cached copy,
                // not from the URL.
                FileStream localfsLocalDir = File.Create(cachePath + @"/" + videoPath);
                localfsLocalDir.Write(wwwLocalDir.bytes, 0, wwwLocalDir.bytes.Length);
                localfsLocalDir.Close();
                //通知事件完成
                cachePath = cachePath + @"/" + videoPath;
                PlayVideoUrl(cachePath);
                Ctrl.localLog("视频下载成功");
            }
        }

    }

    /// <summary>
    /// Non-release builds read from the "/test" folder of LocalSetting.cdnURL. For example,
    /// "intro.mp4" becomes cdnURL + "/test/video/intro.mp4".
    /// </summary>
    private string getCDNResourcePath(string url)
    {
        StringBuilder dd = StringBuilderPool.create();
        if (!ShineSetting.isRelease)
        {
            dd.Append(LocalSetting.cdnURL);
            dd.Append("/test");
        }
        else
        {
            dd.Append(ShineGlobal.cdnSourcePath);
        }
        dd.Append("/video/");
        dd.Append(url);
        return StringBuilderPool.releaseStr(dd);
    }
    
    /// <summary>
    /// Ignored while the panel is hidden or before a player has been assigned.
    /// </summary>
    public void SkipVideo()
    {
        if (!_model.gameObject.activeSelf)
        {
            return;
        }

        if (_videoPlayer == null)
        {
            return;
        }
        PlayFinished(true);
    }
    /// <summary>
    /// Does nothing unless IsPlaying is set. It stops and releases the player, hides the panel only
    /// when auto-hide is on, and resumes music before notifying the caller.
    /// </summary>
    private void PlayFinished(bool isSkip = false)
    {
        if(IsPlaying == false) return;
        if(null != _videoPlayer)
        {
            _videoPlayer.Stop();
            _videoPlayer = null;
        }
        if(_isAutoHide)
        {
            _model.setActive(false);
        }
        if (MainC.audio.musicSwitch)
        {
            GMainC.audio.pauseMusic(false, false);
        }
        _callBack?.Invoke(true, isSkip);
        // The bundle resource is unloaded only after the callback, so the callback still runs
        // while it is loaded.
        if (this._isBundle)
        {
            LoadControl.unloadOne(this._videoPath);
        }
    }

    private void OnClickButtonSkip()
    {
        PlayFinished(true);
    }

    /// <summary>
    /// Finishes only while the player is actually playing, so the caller then gets (true, false).
    /// Afterwards every reference is dropped and the tool must not be reused.
    /// </summary>
    public void Dispose()
    {
        if(null != _videoPlayer && _videoPlayer.isPlaying)
        {
            PlayFinished();
        }
        _videoPlayer = null;
        _model = null;
        _callBack = null;
    }

}
