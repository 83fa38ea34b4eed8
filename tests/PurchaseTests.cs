using System;
using System.Collections.Generic;
using GamePlus.bean;
using ShineEngine;
using Tripeaks.Utils;
using Xunit;
using PurchaseSup = GamePlus.manager.SdkMnager.PurchaseSup;

/// <summary>Job: a purchase through the game's purchase control and the store stand-in, which answers unpaid.</summary>
public class PurchaseTests
{
	const int GoodID=990401;
	const string Code="purchase.tests.pack";

	/// <summary>Runs test with the player online, the good's row, the screens the purchase opens, and the global values it reads.</summary>
	static void online(Action<HPlayer> test)
	{
		HPlayer me=PlayerEnv.start();
		PlayerEnv.uiRow(HGameUI.loading,HUIConstDefine.UILoading,"loadingUI");
		PlayerEnv.uiRow(HGameUI.alert2,HUIConstDefine.UIAlert2,"alert2UI");
		PlayerEnv.uiRow(HGameUI.error,HUIConstDefine.UIError,"errorUI");

		if(GRmbShopConfig.getG(GoodID)==null)
		{
			GRmbShopConfig row=new GRmbShopConfig();
			row.id=GoodID;
			row.androidCode=Code;
			row.iosCode=Code;
			row.androidPrice=4.99f;
			row.iosPrice=4.99f;
			row.type=3;
			IntObjectMap<GRmbShopConfig> dic=new IntObjectMap<GRmbShopConfig>();
			dic.put(GoodID,row);
			GRmbShopConfig.addGDic(dic);
		}

		//the rows the end of a purchase reads: the black jack bundle and the level rules after a payment
		if(GActivityBlackJackConfig.getG(349)==null)
		{
			GActivityBlackJackConfig row=new GActivityBlackJackConfig();
			row.id=349;
			IntObjectMap<GActivityBlackJackConfig> dic=new IntObjectMap<GActivityBlackJackConfig>();
			dic.put(row.id,row);
			GActivityBlackJackConfig.addGDic(dic);
		}

		int abnType=me.hrole.getNewAbnTestType();

		if(GMapLevelGlobalConfig.getG(abnType,1)==null)
		{
			GMapLevelGlobalConfig row=new GMapLevelGlobalConfig();
			row.abnType=abnType;
			row.id=1;
			row.afterPayLevelEasy="3";
			row.afterPayLevelScript="3";
			row.afterPayOpenLevel=10;
			LongObjectMap<GMapLevelGlobalConfig> dic=new LongObjectMap<GMapLevelGlobalConfig>();
			dic.put((long)abnType<<32 | 1u,row);
			GMapLevelGlobalConfig.addGDic(dic);
		}

		float segNum=GGlobal.receiptSegNum;
		int timeOut=GGlobal.chargeTimeOut;
		bool wasOnline=me.system.isOnline();

		if(segNum<=0)
			GGlobal.receiptSegNum=1000;

		if(timeOut<=0)
			GGlobal.chargeTimeOut=30;

		StorePartData store=me.store.getHPartData();
		float acc=store.accCharge;
		int times=store.totalChargeTimes;

		try
		{
			me.system.setOnline(true);
			test(me);
		}
		finally
		{
			me.system.setOnline(wasOnline);
			GGlobal.receiptSegNum=segNum;
			GGlobal.chargeTimeOut=timeOut;
			StoreUtil.RemoveFailed();
			StoreUtil.DelChargeInfo(Code);
			HGameC.purchase.isServerPurchasing=false;
			store.accCharge=acc;
			store.totalChargeTimes=times;
			HGameUI.alert2.hide();
			HGameUI.error.hide();
			GameC.ui.showNetDelay(false);
		}
	}

	[Fact]
	public void APurchaseEndsUnpaidAtTheStoreAndGrantsNothing()
	{
		online(me=>
		{
			StorePartData store=me.store.getHPartData();
			float acc=store.accCharge;
			ChargeResult got=null;

			HGameC.purchase.Purchase(GoodID,v=>got=v);

			Assert.NotNull(got);
			Assert.False(got.Result);
			Assert.Equal(GoodID,got.GoodId);
			Assert.Equal("PurchasingUnavailable",got.FailReason);
			Assert.Empty(StoreUtil.GetFailed());
			Assert.Equal(acc,store.accCharge);
			Assert.False(HGameC.purchase.isServerPurchasing);
			Assert.True(HGameUI.alert2.isShow);
			Assert.False(HGameUI.loading.isShow);
		});
	}

	[Fact]
	public void APaidOrderWaitsForTheServerWhichCountsItOnceAndOnlyWhenValid()
	{
		online(me=>
		{
			StorePartData store=me.store.getHPartData();
			float acc=store.accCharge;
			int times=store.totalChargeTimes;
			HGameC.purchase.Purchase(GoodID);

			//the store's answer, paid (the test's own call as the store)
			ChargeResult paid=new ChargeResult();
			paid.ProductId=Code;
			paid.Result=true;
			paid.OrderId="GPA.purchaseTests";
			paid.Receipt="receipt";
			paid.ChargeTime=me.getTimeSeconds();
			PurchaseSup.PurResult(paid);

			//kept as an unconfirmed order until the server answers; nothing counted yet
			List<ChargeResult> waiting=StoreUtil.GetFailed();
			Assert.Single(waiting);
			Assert.Equal(GoodID,waiting[0].GoodId);
			Assert.True(HGameC.purchase.isServerPurchasing);
			Assert.Equal(times,store.totalChargeTimes);

			//while it waits, the same good cannot be bought again: the store is not asked
			HGameUI.alert2.hide();
			ChargeResult again=null;
			HGameC.purchase.Purchase(GoodID,v=>again=v);
			Assert.Null(again);
			Assert.True(HGameUI.alert2.isShow);

			//an answer that the payment is not valid counts nothing
			serverAnswers(false,paid.OrderId,1L);
			Assert.Equal(times,store.totalChargeTimes);
			Assert.Equal(acc,store.accCharge);

			//the server's answer that it is: the order is done and counted, once
			serverAnswers(true,paid.OrderId,paid.ChargeTime);
			Assert.Empty(StoreUtil.GetFailed());
			Assert.False(HGameC.purchase.isServerPurchasing);
			Assert.Equal(times+1,store.totalChargeTimes);
			Assert.Equal(acc+4.99f,store.accCharge);
			serverAnswers(true,paid.OrderId,paid.ChargeTime);
			Assert.Equal(times+1,store.totalChargeTimes);
		});
	}

	[Fact]
	public void OfflineThePurchaseIsRefusedBeforeTheStore()
	{
		online(me=>
		{
			me.system.setOnline(false);
			ChargeResult got=null;
			HGameC.purchase.Purchase(GoodID,v=>got=v);

			Assert.Null(got);
			Assert.Null(StoreUtil.GetChargeInfo(Code));
			Assert.True(HGameUI.error.isShow);
		});
	}

	/// <summary>The server's end of a purchase, as BaseServer.onReceive takes it: message id, then the full object.</summary>
	static void serverAnswers(bool valid,string orderId,long orderTime)
	{
		ChargeResultData data=new ChargeResultData();
		data.initDefault();
		data.isValid=valid;
		data.goodId=GoodID;
		data.orderId=orderId;
		data.orderTime=orderTime;

		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(RePurchaseResponse.dataID);
		int pos=w.startWriteObj();
		w.writeDataFullNotNull(data);
		w.endWriteObj(pos);

		BytesReadStream r=new BytesReadStream(w.getByteArray());
		BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
		response.readFromStream(r);
		response.run();
	}
}
