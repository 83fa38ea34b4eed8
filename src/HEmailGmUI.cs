/*
 * Runs the feedback-mail form: a title field, a message field and up to three picked images that
 * are sent with device and player details. init links each picture slot to an EmailGmPicData entry
 * in _picDataMap2, keyed 1 to maxPicNum. addPic checks gallery permission and ChooseImg fills a
 * slot with JPG bytes and a preview sprite. onSend reads those bytes, uploads each image, builds
 * the mail's key/value list, sends it, stores a local history copy and hides the UI. onExit clears
 * every slot through removePic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using GamePlus.manager;
using Tripeaks.Data;
using Tripeaks.Utils;
using TriPeaks.Global;
using TriPeaks.Card.Node.Tripeaks;
using Facebook.MiniJSON;

/// <summary>
/// 邮件UI(hotfix)
/// </summary>
public class HEmailGmUI:HGameUIBase
{
	UIModel_emailGmUI _model;
	/// <summary>
	/// 从游戏内打开
	/// </summary>
	private bool isOpenIngame = false;
	/// <summary>
	/// hme supplies the system, role, store and region data that onSend reads.
	/// </summary>
	public HPlayer hme=HGameC.player;
	/// <summary>
	/// 发送邮件内容长度
	/// </summary>
	private int contentLenth = 450;
	/// <summary>
	/// 发送邮件标题长度
	/// </summary>
	private int titleLenth = 120;
	
	/// <summary>
	/// Slots are numbered from 1 to maxPicNum; init looks up child objects named "picture1" up to
	/// "picture" plus maxPicNum, so the prefab must contain that many.
	/// </summary>
	private static int maxPicNum = 3;


	public HEmailGmUI()
	{

	}
	
	protected override UIModel createModel()
	{
		return _model=new UIModel_emailGmUI();
	}
	
	protected override void registLogics()
	{
	}

	protected override void init()
	{
		base.init();
		
		_model.Button_close.click = this.hide;
		// The send handler is set here, but onMsgValueChanged later sets or clears it as the
		// message text changes.
		_model.Button_send.click = onSend;
		_model.Button_history.click = OnHistoryMailClick;
		_model.InputField_msg.inputField.onValueChanged.AddListener(onMsgValueChanged);
		
		// Without an index, addPic lets ChooseImg put the picture in the first empty slot.
		_model.picture_add.click = () =>
		{
			addPic();
		};
		
		for (int i = 1; i <= maxPicNum;i++)
		{
			var element = new UIElement_emailGMPicItem();
			element.init(_model.pictures.transform.Find("picture"+i.ToString()).gameObject);
			initPicture(element, i);
		}
		
		// The send button starts grey; onMsgValueChanged makes it normal once the message has
		// text.
		GGameUtils.turnGray(_model.Button_send.gameObject);
		registPlayerEventListener(PlayerRefreshEvent.LevelLzString, onRefreshLanguage);
	}

	/// <summary>
	/// ui开启时刷新
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		
		// The first show argument is cast to bool and marks an opening from inside the game; with
		// no arguments the flag is reset to false.
		if(_showArgs!=null&&_showArgs.Length>0)
		{
			isOpenIngame = (bool)_showArgs[0];
		}
		else
		{
			isOpenIngame = false;
		}
		
		onRefreshLanguage();
		_model.InputField.setString(string.Empty);
		_model.InputField_msg.setString(string.Empty);

		RefreshHistoryMail();
	}
	
	/// <summary>
	///初始化按钮
	/// </summary>
	/// <param name="element"></param>
	/// <param name="index"></param>
	private void initPicture(UIElement_emailGMPicItem element,int index)
	{
		// The click is chosen by slot state: a slot with a picture is cleared, an empty one opens
		// the picker for that exact index.
		element.back.click = () =>
		{
			if (_picDataMap2.get(index).isPicAdd)
			{
				removePic(index);
			}
			else
			{
				addPic(index);
			}
		};
		
		element.ImageShow.setActive(false);
		
		var picData = new EmailGmPicData();
		picData.element = element;
		picData.isPicAdd = false;
		_picDataMap2.put(index , picData);
	}
	
	/// <summary>
	/// Holds the state of one picture slot: the encoded JPG bytes to upload, the slot's UI element,
	/// and whether a picture is shown.
	/// </summary>
	class EmailGmPicData
	{
		public byte[] data = null;
		public UIElement_emailGMPicItem element = null;
		public bool isPicAdd = false;
	}
	/// <summary>
	/// Filled by initPicture during init; every later get(index) for 1 to maxPicNum relies on these
	/// entries.
	/// </summary>
	private IntObjectMap<EmailGmPicData> _picDataMap2 = new IntObjectMap<EmailGmPicData>();

	private void OnHistoryMailClick()
	{
		VibrationControl.play(VibrationType.Tap);
		hide();
		HGameUI.historyEmail.show();
		// On hiding, the history UI reopens this form with true, the flag onEnter reads from
		// _showArgs[0].
		HGameUI.historyEmail.setHideOverCall(()=>
		{
			HGameUI.emailGm.show(true);
		});
	}
	
	private void onRefreshLanguage()
	{
		_model.Placeholder.setString(GTextEnum.FromEmail);
		_model.Placeholder_1.setString(GTextEnum.FromEmailDetail);
		_model.Text_gm.setString(GTextEnum.Text_toGM);
		_model.Button_send.setTextString(GTextEnum.Text_send);
		_model.picture_add_text.setString(GTextEnum.Picture);
		_model.Text_history.setString(GTextEnum.History_mail_name);
	}

	
	protected override void onExit()
	{
		base.onExit();
		
		for (int i = 1; i <= maxPicNum;i++)
		{
			removePic(i);
		}
	}
	
	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onResize()
	{
		base.onResize();
	}
	
	private void onSend()
	{
		string ct=_model.InputField_msg.inputField.text;
		
		// Whitespace-only text is rejected here, because onMsgValueChanged enables the button for
		// any non-empty text, spaces included.
		if(ct.Trim().Length==0)
		{
			HGameUI.getTips().showText(GTextEnum.Text_insufficient);
			return;
		}
		if(!SystemControl.isNetOpen())
		{
			HGameUI.error.show();
			return;
		}
		
		HGameUI.getTips().showText(GTextEnum.Text_send_suc);
        GMainC.audio.playSoundByID(92); //发送邮件音效
		SList<DStringData> list=new SList<DStringData>();
		long playerId = 0;
		
		// playerId stays 0 when the UI was opened outside the game and no player uid has been
		// saved.
		if (isOpenIngame)
		{
			playerId = me.role.playerID;
		}
		else
		{
			var playerUid= MainC.save.getString(ConstData.PLAYER_UID);
			if (!"".Equals(playerUid))
			{
				playerId = GGameUtils.getPlayerId(playerUid);
			}
		}
		list.add(DStringData.create("PlayerId", playerId.ToString()));
		list.add(DStringData.create("platform", OsUtil.Os()));
		var version = ResourceInfoControl.getVersion();
		var packVersion = ResourceInfoControl.getPackVersionData();
		if (packVersion != null)
		{
			list.add(DStringData.create("appV", packVersion.version));
		}
		if (version != null)
		{
			list.add(DStringData.create("sourceV", version.version));
		}
		// If player systems are not ready, level and charge come from PlayerPrefs, default "0",
		// and no name is sent.
		if (hme.system.inited())
		{
			var levelLevel = hme.hrole.getNormalLeveLevel();
			var accCharge = hme.store.getHPartData().accCharge;
			var name = hme.hrole.getHPartData().name;
			list.add(DStringData.create("levelLevel", levelLevel.ToString()));
			list.add(DStringData.create("accCharge", accCharge.ToString()));
			list.add(DStringData.create("name", name));
		}
		else
		{
			string levelString = PlayerPrefs.GetString("gm_levelLevel", "0");
			string accString = PlayerPrefs.GetString("gm_accCharge", "0");
			list.add(DStringData.create("levelLevel", levelString));
			list.add(DStringData.create("accCharge", accString));
		}
		list.add(DStringData.create("deviceModel", SystemInfo.deviceModel));
		list.add(DStringData.create("networkType", OsUtil.GetNetWorkType()));
		list.add(DStringData.create("localRegion", hme.hsystem.getRegion()));
		var title = _model.InputField.inputField.text;
		// Content longer than contentLenth (450) and titles longer than titleLenth (120) are cut
		// with slice before both sending and local caching.
		if (ct.Length > contentLenth)
		{
			ct = ct.slice(0, contentLenth);
		}
		if (title.Length > titleLenth)
		{
			title = title.slice(0, titleLenth);
		}
		list.add(DStringData.create("email", title));
		list.add(DStringData.create("content",ct));
		list.add(DStringData.create("uuid", GamePlus.utils.DeviceUtils.GetUuid()));
		
		var lanConfig=GLanguageTypeConfig.getG(MainC.save.getInt(SaveEnum.UserLanguageType));
		var devicesMap = new Dictionary<string, string>()
		{
			{ "lanTag", lanConfig.id.ToString() }
		};
		list.add(DStringData.create("deviceid", Json.Serialize(devicesMap)));
		list.add(DStringData.create("version", Application.version));//服务端要求这样传
		list.add(DStringData.create("localTime", DateTime.Now.ToString()));//服务端要求这样传    
		
		//上传图片
		var timeStamp = me.getTimeMillis();
		string pic_paths = "";
		IntObjectMap<string> imagePaths = new IntObjectMap<string>();
		int picIndex = 0;
		// Slot numbers are kept in the names, so gaps stay visible: with playerId 42, timestamp
		// 1000 and slots 1 and 3 filled, pic_paths becomes "42_1000_1.jpg,42_1000_3.jpg" and
		// imagePaths holds keys 0 and 1 with the same names without ".jpg".
		for (int i = 1; i <= maxPicNum;i++)
		{
			var data = _picDataMap2.get(i);
			if (data.data != null)
			{
				var name =playerId+"_"+timeStamp+"_"+i+ ".jpg";
				pic_paths += name + ",";
				imagePaths.put(picIndex++, playerId + "_" + timeStamp + "_" + i);
				SdkMnager.Instance.UploadFileFeedback(null, data.data, name);
			}
		}
		
		if (pic_paths.Length > 0)
		{
			// Removes the trailing comma left by the loop; picPaths is added only when at least
			// one image exists.
			pic_paths = pic_paths.Substring(0, pic_paths.Length - 1);
			list.add(DStringData.create("picPaths",pic_paths));
		}
		
		//发送邮件
		EmailGmNewHttpRequest.create(list).send();
		
		//将本次发送数据持久化记录
		SaveMailToLocalCache(title, ct, timeStamp, imagePaths);

		// The upload calls are fired before the mail request and the history save, and none of
		// them is awaited before hiding.
		hide();
	}

	private Texture2D testUploadDeCompress(Texture2D source)
	{
		// Copies a texture into a readable one: it blits the source to a temporary render texture,
		// makes that active so ReadPixels reads from it, then restores the previous active target
		// and releases the temporary one.
		RenderTexture renderTex = RenderTexture.GetTemporary( source.width,source.height,0,RenderTextureFormat.Default, RenderTextureReadWrite.Linear );
		Graphics.Blit( source, renderTex );
		RenderTexture previous = RenderTexture.active;
		RenderTexture.active = renderTex;
		Texture2D readableText = new Texture2D( source.width, source.height );
		readableText.ReadPixels( new Rect( 0, 0, renderTex.width, renderTex.height ), 0, 0 );
		readableText.Apply();
		RenderTexture.active = previous;
		RenderTexture.ReleaseTemporary( renderTex );
		return readableText;
	}
	
	/// <summary>
	/// The button's look and click are toggled together, so an empty message leaves the button grey
	/// with no handler.
	/// </summary>
	private void onMsgValueChanged(string text)
	{
		if(text.Length>0)
		{
			GGameUtils.removeMaterial(_model.Button_send.gameObject);
			_model.Button_send.click = onSend;
		}
		else
		{
			GGameUtils.turnGray(_model.Button_send.gameObject);
			_model.Button_send.click = null;
		}
	}
	
	private void removePic(int index)
	{
		var picData = _picDataMap2.get(index);
		// Only a filled slot has its sprite and texture destroyed; the plus button and hidden
		// preview are restored in every case.
		if (picData.data != null)
		{
			picData.data = null;
			picData.isPicAdd = false;
			var sprite = picData.element.ImageShow.image.sprite;
			if (sprite != null)
			{
				UnityEngine.Object.Destroy(sprite.texture);
				UnityEngine.Object.Destroy(sprite);
			}
			picData.element.ImageShow.image.sprite = null;
		}
		picData.element.ButtonPlus.setActive(true);
		picData.element.ImageShow.setActive(false);
	}

	private void addPic(int index=-1)
	{
		// In the editor, testValue 1 forces the ShouldAsk path and 2 forces Denied, so both
		// dialogs can be tried.
		var permission = NativeGallery.CheckPermission(NativeGallery.PermissionType.Read);
		if (OsUtil.IsEditor())
		{
			switch (EditorHelper.Ins.testValue)
			{
				case 1:
					permission = NativeGallery.Permission.ShouldAsk;
					break;
				case 2:
					permission = NativeGallery.Permission.Denied;
					break;
			}
		}
		// ShouldAsk shows an explanation first and opens the picker only on Okay; Denied offers
		// the settings page; any other state opens the picker directly.
		if (permission == NativeGallery.Permission.ShouldAsk)
		{
			HGameUI.alert2.showAlert1("", GTextEnum.Album_first_use_tips, GTextEnum.Okay, (Action)(() =>
			{
				ChooseImg(index);
			}), (Action)(() =>
			{
			}), GTextEnum.Cancel, false);
		}
		else if (permission == NativeGallery.Permission.Denied)
		{
			//前往设置页面
			HGameUI.alert2.showAlert1("", GTextEnum.Album_refuse_use_tips, GTextEnum.Album_go_setting, (Action)(() =>
			{
				NativeGallery.OpenSettings();
			}), (Action)(() =>
			{
			}), GTextEnum.Cancel, false);
		}
		else
		{
			ChooseImg(index);
		}
	}

	private void ChooseImg(int index)
	{
		// Out-of-range indexes, including the default -1, fall back to the first slot whose data
		// is null; with all three full nothing happens.
		if (index < 1 || index > maxPicNum)
		{
			index = -1;
		}
		
		//找到能显示图片的位置
		if (index == -1)
		{
			for (int i = 1; i <= maxPicNum;i++)
			{
				var picData = _picDataMap2.get(i);
				if (picData.data == null)
				{
					index = i;
					break;
				}
			}
		}
		
		if (index == -1)
		{
			return;
		}
		
		var data = _picDataMap2.get(index);
		// An occupied slot is never overwritten here; removePic must clear it first.
		if (data.data != null)
		{
			return;
		}
		NativeGallery.GetImageFromGallery((path) =>
		{
			try
			{
				byte[] bytes = null;
				if (path != null)
				{
					bytes = FileUtils.readFileForBytes(path);
					// The limit is gmMaxImageUploadSize megabytes of 1048576 bytes each; with a
					// value of 2, a 3,000,000-byte file is rejected.
					if (bytes.Length > 1048576 * GGlobal.gmMaxImageUploadSize)
					{
						HGameUI.alert2.showAlert("", ("Picture size cannot exceed " + GGlobal.gmMaxImageUploadSize + "M"), GTextEnum.Ok, 1);
						return;
					}
					// The 100 by 100 size is only a start; LoadImage resizes the texture to the
					// image's own dimensions.
					var sourceTex = new Texture2D(100, 100);
					sourceTex.LoadImage(bytes);
					var targetTexture = new Texture2D(sourceTex.width, sourceTex.height);
					// With blockSize 1 each target pixel (x, y) copies source pixel (x, y), so the
					// target keeps the source size before JPG encoding.
					var blockSize = 1;
					for (var y = 0; y < targetTexture.height; y++)
					{
						for (var x = 0; x < targetTexture.width; x++)
						{
							var pixel = sourceTex.GetPixel(x * blockSize, y * blockSize);
							targetTexture.SetPixel(x, y, pixel);
						}
					}
					targetTexture.Apply();
					// Only the encoded bytes are kept for upload; the copy is destroyed, while
					// sourceTex lives on as the preview sprite's texture until removePic destroys
					// it.
					data.data = targetTexture.EncodeToJPG();
					UnityEngine.Object.Destroy(targetTexture);
					data.element.ButtonPlus.setActive(false);
					data.element.ImageShow.setActive(true);
					data.isPicAdd = true;
					data.element.ImageShow.image.sprite = Sprite.Create(sourceTex,
						new Rect(0, 0, sourceTex.width, sourceTex.height), new Vector2(.5f, .5f));
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				throw;
			}
		}, "选择图片", "image/*");
	}

	private void SaveMailToLocalCache(string mailAddress, string content, long timeStamp, IntObjectMap<string> imagePaths)
	{
		// The mail title is stored as sendMailAddress, and the image names keep their send order
		// from key 0.
		var histroyData = new HistoryMailData();
		histroyData.sendMailAddress = mailAddress;
		histroyData.sendTimeStamp = timeStamp;
		histroyData.sendMailContent = content;
		histroyData.mailPictureDic = imagePaths.ToList();
		HistoryMailControl.Instance.SaveMailToLocalCache(histroyData);
	}

	private void RefreshHistoryMail()
	{
		// The history button is grey when gameOuter is not showing or no mail has been cached yet.
		if (!HGameUI.gameOuter.isShow ||HistoryMailControl.Instance.GetHistoryMailInfoList().Count == 0)
		{
			GGameUtils.setGrayButton(_model.Button_history, true, false);
		}
		else
		{
			GGameUtils.setGrayButton(_model.Button_history, false, true);
		}
	}
}
