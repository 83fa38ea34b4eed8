/*
 * Posts the feedback key-value pairs as a form to the GM mail URL from local settings, off the
 * calling thread. send copies list into the form before anything else, so the list can change
 * after send returns. The post itself runs inside Task.Run and is never awaited.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ShineEngine;

/// <summary>
/// 给GM发邮件(玩家反馈)的http请求: 把键值对作为表单POST到GM邮件服务(LocalSetting.gmMailHttpURL), 不等回复,
/// 失败只记日志(界面在发出后即关闭)
/// </summary>
public class EmailGmNewHttpRequest
{
	/// <summary>
	/// 超时(毫秒)
	/// </summary>
	private const int TimeOut=8000;
	
	/// <summary>
	/// 表单键值对
	/// </summary>
	public SList<DStringData> list;
	
	/// <summary>
	/// 发送(后台线程发出)
	/// </summary>
	public void send()
	{
		string url=LocalSetting.gmMailHttpURL;
		
		if(string.IsNullOrEmpty(url))
		{
			Ctrl.warnLog("未设置GM邮件地址");
			return;
		}
		
		List<KeyValuePair<string,string>> form=new List<KeyValuePair<string,string>>();
		
		if(list!=null)
		{
			for(int i=0,len=list.size();i<len;++i)
			{
				DStringData data=list.get(i);
				// A null value is sent as an empty field; keys are sent as they are.
				form.Add(new KeyValuePair<string,string>(data.key,data.value ?? ""));
			}
		}
		
		Task.Run(async ()=>
		{
			try
			{
				using(HttpClient client=new HttpClient())
				{
					// 8000 ms: a post slower than eight seconds ends as an exception, which the
					// catch below logs.
					client.Timeout=TimeSpan.FromMilliseconds(TimeOut);
					
					HttpResponseMessage res=await client.PostAsync(url,new FormUrlEncodedContent(form));
					
					if(!res.IsSuccessStatusCode)
					{
						Ctrl.warnLog("GM邮件发送失败:",(int)res.StatusCode);
					}
				}
			}
			catch(Exception e)
			{
				Ctrl.warnLog("GM邮件发送失败:",e.Message);
			}
		});
	}
	
	/// <summary>
	/// 构造: 发送list中的键值对
	/// </summary>
	public static EmailGmNewHttpRequest create(SList<DStringData> list)
	{
		EmailGmNewHttpRequest re=new EmailGmNewHttpRequest();
		re.list=list;
		return re;
	}
}
