/*
 * Deserializes the full form of an HPlayerListData from a BytesReadStream by filling its part
 * fields one after another in a fixed order. The read is bracketed by startReadObj and endReadObj,
 * and the value returned by the first is handed back to the second. Every field goes through the
 * same routine. The next data object is read; if it already is the field's type it is kept as is,
 * otherwise a fresh instance is created and, after a type check, filled from it with shadowCopy;
 * when the read yields null, the field is set to null. Because each read consumes the next item in
 * the stream, the order of the blocks must match the order in which the data was written.
 */
using ShineEngine;

/// <summary>
/// 玩家列表
/// </summary>
public partial class HPlayerListData:GPlayerListData
{
	/// <summary>
	/// Overrides the base full-read hook. Every assignment below replaces whatever the field held
	/// before, so after a completed read each listed part reflects only what this stream carried.
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// startReadObj opens the object and returns a value that must be passed unchanged to
		// endReadObj at the end. Nothing else in this method uses it.
		int _lCount = stream.startReadObj();
		// The first item read goes to hsystem. Each readDataFullNotNull call consumes the next
		// item, so this block's position in the sequence, not the local variable name, decides
		// which field it fills.
		BaseData _o1=(stream.readDataFullNotNull());
		// Only a null result takes the else branch, which clears hsystem instead of keeping an
		// earlier value.
		if(_o1!=null)
		{
			// The is-pattern accepts HSystemPartData or any subclass of it and stores that same
			// instance in the field.
			if(_o1 is HSystemPartData _dHsystem)
			{
				hsystem=_dHsystem;
			}
			else
			{
				// Reached when the read object is not an HSystemPartData. A new instance is
				// created so that the field holds the declared type.
				hsystem=new HSystemPartData();
				// GetType().IsAssignableFrom(typeof(HSystemPartData)) is true only when the read
				// object's runtime type is HSystemPartData or one of its base types. The exact
				// type and its subclasses were already taken by the is-test, so here the check
				// accepts a base-type object and rejects any type outside that chain.
				if(!_o1.GetType().IsAssignableFrom(typeof(HSystemPartData)))
				{
					// Reports the mismatch, passing the expected type first and the runtime type
					// actually read second.
					stream.throwTypeReadError(typeof(HSystemPartData),_o1.GetType());
				}
				// shadowCopy fills the fresh HSystemPartData from the read object. This is how an
				// object typed as a base class still ends up in a field of the derived type.
				hsystem.shadowCopy(_o1);
			}
		}
		else
		{
			// Nothing was read for this slot, so hsystem is null afterwards, and callers that use
			// it must allow for that.
			hsystem=null;
		}
		// The second item goes to hfunc. As a worked case: an HFuncPartData is stored as is; an
		// object whose type is a base class of HFuncPartData passes the check and is copied into a
		// new HFuncPartData; an object of an unrelated type X causes
		// throwTypeReadError(typeof(HFuncPartData), X) to be called.
		BaseData _o2=(stream.readDataFullNotNull());
		if(_o2!=null)
		{
			if(_o2 is HFuncPartData _dHfunc)
			{
				// Direct match. hfunc refers to the deserialized object itself.
				hfunc=_dHfunc;
			}
			else
			{
				hfunc=new HFuncPartData();
				if(!_o2.GetType().IsAssignableFrom(typeof(HFuncPartData)))
				{
					stream.throwTypeReadError(typeof(HFuncPartData),_o2.GetType());
				}
				// In this branch hfunc refers to the newly created object, not to the read
				// instance, which is the opposite of the direct-match branch above.
				hfunc.shadowCopy(_o2);
			}
		}
		else
		{
			// A null read leaves hfunc null.
			hfunc=null;
		}
		// The third item goes to hactivity and follows the same read, match, check and copy steps
		// as the fields above.
		BaseData _o3=(stream.readDataFullNotNull());
		if(_o3!=null)
		{
			// Subclasses of HActivityPartData also satisfy this test and are stored without
			// conversion.
			if(_o3 is HActivityPartData _dHactivity)
			{
				hactivity=_dHactivity;
			}
			else
			{
				hactivity=new HActivityPartData();
				// Mind the direction of IsAssignableFrom. It asks whether an HActivityPartData
				// could be stored in a variable of the read object's type, which holds for base
				// types of HActivityPartData but not for unrelated types.
				if(!_o3.GetType().IsAssignableFrom(typeof(HActivityPartData)))
				{
					stream.throwTypeReadError(typeof(HActivityPartData),_o3.GetType());
				}
				hactivity.shadowCopy(_o3);
			}
		}
		else
		{
			// hactivity is cleared when the stream yields null for its slot.
			hactivity=null;
		}
		// The fourth item goes to hrole.
		BaseData _o4=(stream.readDataFullNotNull());
		if(_o4!=null)
		{
			if(_o4 is HRolePartData _dHrole)
			{
				hrole=_dHrole;
			}
			else
			{
				// hrole is assigned the new object before the type check runs, so the check and
				// the copy work on an instance the field already holds.
				hrole=new HRolePartData();
				if(!_o4.GetType().IsAssignableFrom(typeof(HRolePartData)))
				{
					// The arguments are the expected type, then the type actually read.
					stream.throwTypeReadError(typeof(HRolePartData),_o4.GetType());
				}
				hrole.shadowCopy(_o4);
			}
		}
		else
		{
			// A null read gives a null hrole.
			hrole=null;
		}
		// The fifth item goes to hscene. Adding or removing a read anywhere above would move this
		// field and every later one onto a neighbour's data, and the type checks might then report
		// those as mismatches.
		BaseData _o5=(stream.readDataFullNotNull());
		if(_o5!=null)
		{
			if(_o5 is HScenePartData _dHscene)
			{
				// Stored directly, so later changes through hscene affect the very object the
				// stream produced.
				hscene=_dHscene;
			}
			else
			{
				hscene=new HScenePartData();
				if(!_o5.GetType().IsAssignableFrom(typeof(HScenePartData)))
				{
					stream.throwTypeReadError(typeof(HScenePartData),_o5.GetType());
				}
				// Fills the new HScenePartData from the base-typed object that was read.
				hscene.shadowCopy(_o5);
			}
		}
		else
		{
			// hscene is cleared on a null read.
			hscene=null;
		}
		// The sixth item goes to hcharacter.
		BaseData _o6=(stream.readDataFullNotNull());
		if(_o6!=null)
		{
			// The match covers HCharacterPartData and its subclasses alike.
			if(_o6 is HCharacterPartData _dHcharacter)
			{
				hcharacter=_dHcharacter;
			}
			else
			{
				hcharacter=new HCharacterPartData();
				if(!_o6.GetType().IsAssignableFrom(typeof(HCharacterPartData)))
				{
					// Mismatch path for hcharacter: HCharacterPartData was expected, and the read
					// object's runtime type is passed along with it.
					stream.throwTypeReadError(typeof(HCharacterPartData),_o6.GetType());
				}
				hcharacter.shadowCopy(_o6);
			}
		}
		else
		{
			// A null read leaves hcharacter null.
			hcharacter=null;
		}
		// The seventh item goes to hsocial.
		BaseData _o7=(stream.readDataFullNotNull());
		if(_o7!=null)
		{
			if(_o7 is HSocialPartData _dHsocial)
			{
				hsocial=_dHsocial;
			}
			else
			{
				// Fallback for a read object that is not itself an HSocialPartData.
				hsocial=new HSocialPartData();
				if(!_o7.GetType().IsAssignableFrom(typeof(HSocialPartData)))
				{
					stream.throwTypeReadError(typeof(HSocialPartData),_o7.GetType());
				}
				// Copies the read data into the fresh HSocialPartData.
				hsocial.shadowCopy(_o7);
			}
		}
		else
		{
			// hsocial becomes null when nothing is read.
			hsocial=null;
		}
		// The eighth item goes to hbag.
		BaseData _o8=(stream.readDataFullNotNull());
		if(_o8!=null)
		{
			if(_o8 is HBagPartData _dHbag)
			{
				// The read instance is kept as hbag without copying.
				hbag=_dHbag;
			}
			else
			{
				hbag=new HBagPartData();
				// Passes only when HBagPartData derives from, or equals, the runtime type of the
				// read object.
				if(!_o8.GetType().IsAssignableFrom(typeof(HBagPartData)))
				{
					stream.throwTypeReadError(typeof(HBagPartData),_o8.GetType());
				}
				hbag.shadowCopy(_o8);
			}
		}
		else
		{
			// hbag is cleared on a null read.
			hbag=null;
		}
		// The ninth item goes to hmail.
		BaseData _o9=(stream.readDataFullNotNull());
		if(_o9!=null)
		{
			if(_o9 is HMailPartData _dHmail)
			{
				hmail=_dHmail;
			}
			else
			{
				// A new HMailPartData is created for any read object that failed the is-test.
				hmail=new HMailPartData();
				if(!_o9.GetType().IsAssignableFrom(typeof(HMailPartData)))
				{
					// Error report for hmail, expected type first.
					stream.throwTypeReadError(typeof(HMailPartData),_o9.GetType());
				}
				hmail.shadowCopy(_o9);
			}
		}
		else
		{
			// A null read leaves hmail null.
			hmail=null;
		}
		// The tenth item goes to hquest.
		BaseData _o10=(stream.readDataFullNotNull());
		if(_o10!=null)
		{
			if(_o10 is HQuestPartData _dHquest)
			{
				// Direct assignment; the stream's object becomes hquest.
				hquest=_dHquest;
			}
			else
			{
				hquest=new HQuestPartData();
				if(!_o10.GetType().IsAssignableFrom(typeof(HQuestPartData)))
				{
					stream.throwTypeReadError(typeof(HQuestPartData),_o10.GetType());
				}
				// A base-typed read object is copied into the new HQuestPartData.
				hquest.shadowCopy(_o10);
			}
		}
		else
		{
			// hquest is null when nothing is read.
			hquest=null;
		}
		// The eleventh item goes to hguide.
		BaseData _o11=(stream.readDataFullNotNull());
		if(_o11!=null)
		{
			if(_o11 is HGuidePartData _dHguide)
			{
				hguide=_dHguide;
			}
			else
			{
				// The fresh instance guarantees that hguide has the declared type even when the
				// stream produced a base-class object.
				hguide=new HGuidePartData();
				if(!_o11.GetType().IsAssignableFrom(typeof(HGuidePartData)))
				{
					stream.throwTypeReadError(typeof(HGuidePartData),_o11.GetType());
				}
				// Copies the read object's data into hguide.
				hguide.shadowCopy(_o11);
			}
		}
		else
		{
			// hguide is cleared on a null read.
			hguide=null;
		}
		// The twelfth item goes to hfriend.
		BaseData _o12=(stream.readDataFullNotNull());
		if(_o12!=null)
		{
			if(_o12 is HFriendPartData _dHfriend)
			{
				// Subclass or exact match, stored as is.
				hfriend=_dHfriend;
			}
			else
			{
				hfriend=new HFriendPartData();
				// Rejects read types that are not HFriendPartData or one of its base types.
				if(!_o12.GetType().IsAssignableFrom(typeof(HFriendPartData)))
				{
					stream.throwTypeReadError(typeof(HFriendPartData),_o12.GetType());
				}
				hfriend.shadowCopy(_o12);
			}
		}
		else
		{
			// A null read leaves hfriend null.
			hfriend=null;
		}
		// The thirteenth item goes to hachievement.
		BaseData _o13=(stream.readDataFullNotNull());
		if(_o13!=null)
		{
			if(_o13 is HAchievementPartData _dHachievement)
			{
				hachievement=_dHachievement;
			}
			else
			{
				// Reached only when the read object is not an HAchievementPartData.
				hachievement=new HAchievementPartData();
				if(!_o13.GetType().IsAssignableFrom(typeof(HAchievementPartData)))
				{
					// Reports the expected HAchievementPartData against the actual runtime type.
					stream.throwTypeReadError(typeof(HAchievementPartData),_o13.GetType());
				}
				hachievement.shadowCopy(_o13);
			}
		}
		else
		{
			// hachievement is set to null when the slot is empty.
			hachievement=null;
		}
		// The next item goes to building. From here on the field names lose the leading h, but the
		// routine is unchanged.
		BaseData _o14=(stream.readDataFullNotNull());
		if(_o14!=null)
		{
			if(_o14 is BuildingPartData _dBuilding)
			{
				// The read BuildingPartData is used directly as building.
				building=_dBuilding;
			}
			else
			{
				building=new BuildingPartData();
				if(!_o14.GetType().IsAssignableFrom(typeof(BuildingPartData)))
				{
					stream.throwTypeReadError(typeof(BuildingPartData),_o14.GetType());
				}
				// Fills the new BuildingPartData from the base-typed object.
				building.shadowCopy(_o14);
			}
		}
		else
		{
			// building is cleared on a null read.
			building=null;
		}
		// The next item goes to store.
		BaseData _o15=(stream.readDataFullNotNull());
		if(_o15!=null)
		{
			if(_o15 is StorePartData _dStore)
			{
				// An exact or subclass match keeps the stream's object as store.
				store=_dStore;
			}
			else
			{
				store=new StorePartData();
				// Accepts a read object whose type is StorePartData or a base of it; any other
				// type takes the error path.
				if(!_o15.GetType().IsAssignableFrom(typeof(StorePartData)))
				{
					stream.throwTypeReadError(typeof(StorePartData),_o15.GetType());
				}
				store.shadowCopy(_o15);
			}
		}
		else
		{
			// A null read leaves store null.
			store=null;
		}
		// The next item goes to hunion.
		BaseData _o16=(stream.readDataFullNotNull());
		if(_o16!=null)
		{
			if(_o16 is HUnionPartData _dHunion)
			{
				hunion=_dHunion;
			}
			else
			{
				// A fresh HUnionPartData is created whenever the is-test fails.
				hunion=new HUnionPartData();
				if(!_o16.GetType().IsAssignableFrom(typeof(HUnionPartData)))
				{
					stream.throwTypeReadError(typeof(HUnionPartData),_o16.GetType());
				}
				// Copies from the read object into hunion.
				hunion.shadowCopy(_o16);
			}
		}
		else
		{
			// hunion is null when nothing is read.
			hunion=null;
		}
		// The next item goes to bundle.
		BaseData _o17=(stream.readDataFullNotNull());
		if(_o17!=null)
		{
			if(_o17 is BundlePartData _dBundle)
			{
				// Direct assignment of the read BundlePartData.
				bundle=_dBundle;
			}
			else
			{
				bundle=new BundlePartData();
				if(!_o17.GetType().IsAssignableFrom(typeof(BundlePartData)))
				{
					// Expected BundlePartData, then the type actually found.
					stream.throwTypeReadError(typeof(BundlePartData),_o17.GetType());
				}
				bundle.shadowCopy(_o17);
			}
		}
		else
		{
			// bundle is cleared on a null read.
			bundle=null;
		}
		// The next item goes to dailyReward.
		BaseData _o18=(stream.readDataFullNotNull());
		if(_o18!=null)
		{
			if(_o18 is DailyRewardPartData _dDailyReward)
			{
				dailyReward=_dDailyReward;
			}
			else
			{
				// Fallback instance for a read object that is not a DailyRewardPartData.
				dailyReward=new DailyRewardPartData();
				if(!_o18.GetType().IsAssignableFrom(typeof(DailyRewardPartData)))
				{
					stream.throwTypeReadError(typeof(DailyRewardPartData),_o18.GetType());
				}
				// Copies the read data into the new dailyReward.
				dailyReward.shadowCopy(_o18);
			}
		}
		else
		{
			// A null read leaves dailyReward null.
			dailyReward=null;
		}
		// The local name jumps from _o18 to _o20. The suffix plays no part in reading; cardTower
		// simply takes the item that follows dailyReward.
		BaseData _o20=(stream.readDataFullNotNull());
		if(_o20!=null)
		{
			if(_o20 is CardTowerPartData _dCardTower)
			{
				// The stream's object is kept as cardTower.
				cardTower=_dCardTower;
			}
			else
			{
				cardTower=new CardTowerPartData();
				if(!_o20.GetType().IsAssignableFrom(typeof(CardTowerPartData)))
				{
					stream.throwTypeReadError(typeof(CardTowerPartData),_o20.GetType());
				}
				// Fills the new CardTowerPartData from the base-typed read object.
				cardTower.shadowCopy(_o20);
			}
		}
		else
		{
			// cardTower is cleared on a null read.
			cardTower=null;
		}
		// The next item goes to piggyBank. Its type is PiggyPartData, so the type tests below use
		// that class rather than one derived from the field name.
		BaseData _o21=(stream.readDataFullNotNull());
		if(_o21!=null)
		{
			if(_o21 is PiggyPartData _dPiggyBank)
			{
				// A PiggyPartData or subclass is stored directly as piggyBank.
				piggyBank=_dPiggyBank;
			}
			else
			{
				// A fresh PiggyPartData is created, matching the field's declared type.
				piggyBank=new PiggyPartData();
				if(!_o21.GetType().IsAssignableFrom(typeof(PiggyPartData)))
				{
					stream.throwTypeReadError(typeof(PiggyPartData),_o21.GetType());
				}
				piggyBank.shadowCopy(_o21);
			}
		}
		else
		{
			// A null read leaves piggyBank null.
			piggyBank=null;
		}
		// The next item goes to donut.
		BaseData _o22=(stream.readDataFullNotNull());
		if(_o22!=null)
		{
			if(_o22 is DonutPartData _dDonut)
			{
				donut=_dDonut;
			}
			else
			{
				// Reached only when the read object is not a DonutPartData.
				donut=new DonutPartData();
				if(!_o22.GetType().IsAssignableFrom(typeof(DonutPartData)))
				{
					// Mismatch report for donut: expected type, then actual type.
					stream.throwTypeReadError(typeof(DonutPartData),_o22.GetType());
				}
				donut.shadowCopy(_o22);
			}
		}
		else
		{
			// donut is null when nothing is read.
			donut=null;
		}
		// The next item goes to subscribe.
		BaseData _o23=(stream.readDataFullNotNull());
		if(_o23!=null)
		{
			if(_o23 is SubscribePartData _dSubscribe)
			{
				// Direct use of the read SubscribePartData.
				subscribe=_dSubscribe;
			}
			else
			{
				subscribe=new SubscribePartData();
				if(!_o23.GetType().IsAssignableFrom(typeof(SubscribePartData)))
				{
					stream.throwTypeReadError(typeof(SubscribePartData),_o23.GetType());
				}
				// Copies the read object's data into subscribe.
				subscribe.shadowCopy(_o23);
			}
		}
		else
		{
			// subscribe is cleared on a null read.
			subscribe=null;
		}
		// The next item goes to kite.
		BaseData _o24=(stream.readDataFullNotNull());
		if(_o24!=null)
		{
			if(_o24 is KitePartData _dKite)
			{
				kite=_dKite;
			}
			else
			{
				kite=new KitePartData();
				// Passes only for KitePartData itself or one of its base types.
				if(!_o24.GetType().IsAssignableFrom(typeof(KitePartData)))
				{
					stream.throwTypeReadError(typeof(KitePartData),_o24.GetType());
				}
				kite.shadowCopy(_o24);
			}
		}
		else
		{
			// A null read leaves kite null.
			kite=null;
		}
		// Local names skip from _o24 to _o27. Only the order of reads matters, so tower takes the
		// item right after kite.
		BaseData _o27=(stream.readDataFullNotNull());
		if(_o27!=null)
		{
			if(_o27 is TowerPartData _dTower)
			{
				// The read TowerPartData becomes tower without copying.
				tower=_dTower;
			}
			else
			{
				tower=new TowerPartData();
				if(!_o27.GetType().IsAssignableFrom(typeof(TowerPartData)))
				{
					stream.throwTypeReadError(typeof(TowerPartData),_o27.GetType());
				}
				// Fills the new TowerPartData from the read object.
				tower.shadowCopy(_o27);
			}
		}
		else
		{
			// tower is cleared on a null read.
			tower=null;
		}
		// The next item goes to advertise.
		BaseData _o28=(stream.readDataFullNotNull());
		if(_o28!=null)
		{
			if(_o28 is AdvertisePartData _dAdvertise)
			{
				advertise=_dAdvertise;
			}
			else
			{
				// A fresh instance is created for any read object that is not an
				// AdvertisePartData.
				advertise=new AdvertisePartData();
				if(!_o28.GetType().IsAssignableFrom(typeof(AdvertisePartData)))
				{
					// Expected AdvertisePartData, then the runtime type found.
					stream.throwTypeReadError(typeof(AdvertisePartData),_o28.GetType());
				}
				advertise.shadowCopy(_o28);
			}
		}
		else
		{
			// advertise is null when the slot is empty.
			advertise=null;
		}
		// The next item goes to dailyChallenge.
		BaseData _o29=(stream.readDataFullNotNull());
		if(_o29!=null)
		{
			if(_o29 is DailyChallengePartData _dDailyChallenge)
			{
				// A direct or subclass match is stored as is.
				dailyChallenge=_dDailyChallenge;
			}
			else
			{
				dailyChallenge=new DailyChallengePartData();
				if(!_o29.GetType().IsAssignableFrom(typeof(DailyChallengePartData)))
				{
					stream.throwTypeReadError(typeof(DailyChallengePartData),_o29.GetType());
				}
				// Copies the read data into the new dailyChallenge.
				dailyChallenge.shadowCopy(_o29);
			}
		}
		else
		{
			// A null read leaves dailyChallenge null.
			dailyChallenge=null;
		}
		// The next item goes to operationsActivity1.
		BaseData _o30=(stream.readDataFullNotNull());
		if(_o30!=null)
		{
			if(_o30 is OperationsActivity1PartData _dOperationsActivity1)
			{
				operationsActivity1=_dOperationsActivity1;
			}
			else
			{
				// Fallback instance of OperationsActivity1PartData, so the field keeps its
				// declared type.
				operationsActivity1=new OperationsActivity1PartData();
				if(!_o30.GetType().IsAssignableFrom(typeof(OperationsActivity1PartData)))
				{
					stream.throwTypeReadError(typeof(OperationsActivity1PartData),_o30.GetType());
				}
				operationsActivity1.shadowCopy(_o30);
			}
		}
		else
		{
			// operationsActivity1 is cleared on a null read.
			operationsActivity1=null;
		}
		// Local names jump from _o30 to _o32; shake takes the item that follows
		// operationsActivity1.
		BaseData _o32=(stream.readDataFullNotNull());
		if(_o32!=null)
		{
			if(_o32 is ShakePartData _dShake)
			{
				// The stream's ShakePartData is kept as shake.
				shake=_dShake;
			}
			else
			{
				shake=new ShakePartData();
				if(!_o32.GetType().IsAssignableFrom(typeof(ShakePartData)))
				{
					stream.throwTypeReadError(typeof(ShakePartData),_o32.GetType());
				}
				// Fills the new shake from the base-typed object.
				shake.shadowCopy(_o32);
			}
		}
		else
		{
			// A null read leaves shake null.
			shake=null;
		}
		// The next item goes to radar.
		BaseData _o33=(stream.readDataFullNotNull());
		if(_o33!=null)
		{
			if(_o33 is RadarPartData _dRadar)
			{
				radar=_dRadar;
			}
			else
			{
				radar=new RadarPartData();
				// Rejects any read type that is neither RadarPartData nor one of its bases.
				if(!_o33.GetType().IsAssignableFrom(typeof(RadarPartData)))
				{
					stream.throwTypeReadError(typeof(RadarPartData),_o33.GetType());
				}
				radar.shadowCopy(_o33);
			}
		}
		else
		{
			// radar is null when nothing is read.
			radar=null;
		}
		// Local names jump from _o33 to _o37; peach takes the item after radar.
		BaseData _o37=(stream.readDataFullNotNull());
		if(_o37!=null)
		{
			if(_o37 is PeachPartData _dPeach)
			{
				peach=_dPeach;
			}
			else
			{
				// Reached when the read object is not a PeachPartData.
				peach=new PeachPartData();
				if(!_o37.GetType().IsAssignableFrom(typeof(PeachPartData)))
				{
					stream.throwTypeReadError(typeof(PeachPartData),_o37.GetType());
				}
				// Copies the read object into peach.
				peach.shadowCopy(_o37);
			}
		}
		else
		{
			// peach is cleared on a null read.
			peach=null;
		}
		// The next item goes to diaryDailyTask.
		BaseData _o39=(stream.readDataFullNotNull());
		if(_o39!=null)
		{
			if(_o39 is DiaryDailyTaskPartData _dDiaryDailyTask)
			{
				// Direct assignment of the read DiaryDailyTaskPartData.
				diaryDailyTask=_dDiaryDailyTask;
			}
			else
			{
				diaryDailyTask=new DiaryDailyTaskPartData();
				if(!_o39.GetType().IsAssignableFrom(typeof(DiaryDailyTaskPartData)))
				{
					// Mismatch report for diaryDailyTask, with the expected type first.
					stream.throwTypeReadError(typeof(DiaryDailyTaskPartData),_o39.GetType());
				}
				diaryDailyTask.shadowCopy(_o39);
			}
		}
		else
		{
			// A null read leaves diaryDailyTask null.
			diaryDailyTask=null;
		}
		// The next item goes to battlePassSeason.
		BaseData _o41=(stream.readDataFullNotNull());
		if(_o41!=null)
		{
			if(_o41 is BattlePassSeasonPartData _dBattlePassSeason)
			{
				battlePassSeason=_dBattlePassSeason;
			}
			else
			{
				// A fresh BattlePassSeasonPartData is created for a read object that failed the
				// is-test.
				battlePassSeason=new BattlePassSeasonPartData();
				if(!_o41.GetType().IsAssignableFrom(typeof(BattlePassSeasonPartData)))
				{
					stream.throwTypeReadError(typeof(BattlePassSeasonPartData),_o41.GetType());
				}
				// Fills battlePassSeason from the read object.
				battlePassSeason.shadowCopy(_o41);
			}
		}
		else
		{
			// battlePassSeason is cleared on a null read.
			battlePassSeason=null;
		}
		// The next item goes to limitTimePassLevel. A separate field, activityLimitTimePassLevel,
		// is read later with its own type, so these two must not be swapped.
		BaseData _o42=(stream.readDataFullNotNull());
		if(_o42!=null)
		{
			if(_o42 is LimitTimePassLevelPartData _dLimitTimePassLevel)
			{
				// The read object is used directly.
				limitTimePassLevel=_dLimitTimePassLevel;
			}
			else
			{
				limitTimePassLevel=new LimitTimePassLevelPartData();
				if(!_o42.GetType().IsAssignableFrom(typeof(LimitTimePassLevelPartData)))
				{
					stream.throwTypeReadError(typeof(LimitTimePassLevelPartData),_o42.GetType());
				}
				limitTimePassLevel.shadowCopy(_o42);
			}
		}
		else
		{
			// A null read leaves limitTimePassLevel null.
			limitTimePassLevel=null;
		}
		// The next item goes to collectExchange. This is distinct from pvpCollectExchange further
		// down, which has its own type.
		BaseData _o44=(stream.readDataFullNotNull());
		if(_o44!=null)
		{
			if(_o44 is CollectExchangePartData _dCollectExchange)
			{
				collectExchange=_dCollectExchange;
			}
			else
			{
				// Fallback instance of CollectExchangePartData.
				collectExchange=new CollectExchangePartData();
				if(!_o44.GetType().IsAssignableFrom(typeof(CollectExchangePartData)))
				{
					stream.throwTypeReadError(typeof(CollectExchangePartData),_o44.GetType());
				}
				// Copies the read data into collectExchange.
				collectExchange.shadowCopy(_o44);
			}
		}
		else
		{
			// collectExchange is null when nothing is read.
			collectExchange=null;
		}
		// The next item goes to whatsnew.
		BaseData _o46=(stream.readDataFullNotNull());
		if(_o46!=null)
		{
			if(_o46 is WhatsnewPartData _dWhatsnew)
			{
				whatsnew=_dWhatsnew;
			}
			else
			{
				whatsnew=new WhatsnewPartData();
				// Passes for WhatsnewPartData or any of its base types.
				if(!_o46.GetType().IsAssignableFrom(typeof(WhatsnewPartData)))
				{
					stream.throwTypeReadError(typeof(WhatsnewPartData),_o46.GetType());
				}
				whatsnew.shadowCopy(_o46);
			}
		}
		else
		{
			// whatsnew is cleared on a null read.
			whatsnew=null;
		}
		// The next item goes to driftingBottle.
		BaseData _o49=(stream.readDataFullNotNull());
		if(_o49!=null)
		{
			if(_o49 is DriftingBottlePartData _dDriftingBottle)
			{
				// An exact or subclass match is kept as driftingBottle.
				driftingBottle=_dDriftingBottle;
			}
			else
			{
				driftingBottle=new DriftingBottlePartData();
				if(!_o49.GetType().IsAssignableFrom(typeof(DriftingBottlePartData)))
				{
					stream.throwTypeReadError(typeof(DriftingBottlePartData),_o49.GetType());
				}
				// Fills the new DriftingBottlePartData from the read object.
				driftingBottle.shadowCopy(_o49);
			}
		}
		else
		{
			// A null read leaves driftingBottle null.
			driftingBottle=null;
		}
		// The next item goes to buildingItemSuitIncome.
		BaseData _o53=(stream.readDataFullNotNull());
		if(_o53!=null)
		{
			if(_o53 is BuildingItemSuitIncomePartData _dBuildingItemSuitIncome)
			{
				buildingItemSuitIncome=_dBuildingItemSuitIncome;
			}
			else
			{
				// Reached when the read object is not a BuildingItemSuitIncomePartData.
				buildingItemSuitIncome=new BuildingItemSuitIncomePartData();
				if(!_o53.GetType().IsAssignableFrom(typeof(BuildingItemSuitIncomePartData)))
				{
					// Expected BuildingItemSuitIncomePartData, then the actual type.
					stream.throwTypeReadError(typeof(BuildingItemSuitIncomePartData),_o53.GetType());
				}
				buildingItemSuitIncome.shadowCopy(_o53);
			}
		}
		else
		{
			// buildingItemSuitIncome is cleared on a null read.
			buildingItemSuitIncome=null;
		}
		// The next item goes to friendMoments.
		BaseData _o55=(stream.readDataFullNotNull());
		if(_o55!=null)
		{
			if(_o55 is FriendMomentsPartData _dFriendMoments)
			{
				// Direct assignment of the stream's object.
				friendMoments=_dFriendMoments;
			}
			else
			{
				friendMoments=new FriendMomentsPartData();
				if(!_o55.GetType().IsAssignableFrom(typeof(FriendMomentsPartData)))
				{
					stream.throwTypeReadError(typeof(FriendMomentsPartData),_o55.GetType());
				}
				// Copies the read data into friendMoments.
				friendMoments.shadowCopy(_o55);
			}
		}
		else
		{
			// A null read leaves friendMoments null.
			friendMoments=null;
		}
		// The next item goes to buildingGroupSkin.
		BaseData _o57=(stream.readDataFullNotNull());
		if(_o57!=null)
		{
			if(_o57 is BuildingGroupSkinPartData _dBuildingGroupSkin)
			{
				buildingGroupSkin=_dBuildingGroupSkin;
			}
			else
			{
				// Fallback instance for buildingGroupSkin.
				buildingGroupSkin=new BuildingGroupSkinPartData();
				if(!_o57.GetType().IsAssignableFrom(typeof(BuildingGroupSkinPartData)))
				{
					stream.throwTypeReadError(typeof(BuildingGroupSkinPartData),_o57.GetType());
				}
				buildingGroupSkin.shadowCopy(_o57);
			}
		}
		else
		{
			// buildingGroupSkin is null when nothing is read.
			buildingGroupSkin=null;
		}
		// The next item goes to monthSign.
		BaseData _o59=(stream.readDataFullNotNull());
		if(_o59!=null)
		{
			if(_o59 is MonthSignPartData _dMonthSign)
			{
				// The read MonthSignPartData becomes monthSign.
				monthSign=_dMonthSign;
			}
			else
			{
				monthSign=new MonthSignPartData();
				if(!_o59.GetType().IsAssignableFrom(typeof(MonthSignPartData)))
				{
					stream.throwTypeReadError(typeof(MonthSignPartData),_o59.GetType());
				}
				// Fills the new monthSign from the base-typed object.
				monthSign.shadowCopy(_o59);
			}
		}
		else
		{
			// monthSign is cleared on a null read.
			monthSign=null;
		}
		// The next item goes to luckSpin.
		BaseData _o60=(stream.readDataFullNotNull());
		if(_o60!=null)
		{
			if(_o60 is LuckSpinPartData _dLuckSpin)
			{
				luckSpin=_dLuckSpin;
			}
			else
			{
				luckSpin=new LuckSpinPartData();
				// Rejects read types outside LuckSpinPartData and its bases.
				if(!_o60.GetType().IsAssignableFrom(typeof(LuckSpinPartData)))
				{
					stream.throwTypeReadError(typeof(LuckSpinPartData),_o60.GetType());
				}
				luckSpin.shadowCopy(_o60);
			}
		}
		else
		{
			// A null read leaves luckSpin null.
			luckSpin=null;
		}
		// The next item goes to millionaire.
		BaseData _o61=(stream.readDataFullNotNull());
		if(_o61!=null)
		{
			if(_o61 is MillionairePartData _dMillionaire)
			{
				millionaire=_dMillionaire;
			}
			else
			{
				// Reached when the read object is not a MillionairePartData.
				millionaire=new MillionairePartData();
				if(!_o61.GetType().IsAssignableFrom(typeof(MillionairePartData)))
				{
					stream.throwTypeReadError(typeof(MillionairePartData),_o61.GetType());
				}
				// Copies the read data into millionaire.
				millionaire.shadowCopy(_o61);
			}
		}
		else
		{
			// millionaire is null when the slot is empty.
			millionaire=null;
		}
		// The next item goes to wardrobe.
		BaseData _o62=(stream.readDataFullNotNull());
		if(_o62!=null)
		{
			if(_o62 is WardrobePartData _dWardrobe)
			{
				// An exact or subclass match is stored directly.
				wardrobe=_dWardrobe;
			}
			else
			{
				wardrobe=new WardrobePartData();
				if(!_o62.GetType().IsAssignableFrom(typeof(WardrobePartData)))
				{
					// Mismatch report for wardrobe.
					stream.throwTypeReadError(typeof(WardrobePartData),_o62.GetType());
				}
				wardrobe.shadowCopy(_o62);
			}
		}
		else
		{
			// wardrobe is cleared on a null read.
			wardrobe=null;
		}
		// The next item goes to npcInteractive. npcBranch, read later, is a separate field with
		// its own type.
		BaseData _o64=(stream.readDataFullNotNull());
		if(_o64!=null)
		{
			if(_o64 is NpcInteractivePartData _dNpcInteractive)
			{
				npcInteractive=_dNpcInteractive;
			}
			else
			{
				// Fallback instance of NpcInteractivePartData.
				npcInteractive=new NpcInteractivePartData();
				if(!_o64.GetType().IsAssignableFrom(typeof(NpcInteractivePartData)))
				{
					stream.throwTypeReadError(typeof(NpcInteractivePartData),_o64.GetType());
				}
				npcInteractive.shadowCopy(_o64);
			}
		}
		else
		{
			// A null read leaves npcInteractive null.
			npcInteractive=null;
		}
		// The next item goes to funEventGroup.
		BaseData _o67=(stream.readDataFullNotNull());
		if(_o67!=null)
		{
			if(_o67 is FunEventGroupPartData _dFunEventGroup)
			{
				// Direct use of the read object.
				funEventGroup=_dFunEventGroup;
			}
			else
			{
				funEventGroup=new FunEventGroupPartData();
				if(!_o67.GetType().IsAssignableFrom(typeof(FunEventGroupPartData)))
				{
					stream.throwTypeReadError(typeof(FunEventGroupPartData),_o67.GetType());
				}
				// Fills funEventGroup from the base-typed read object.
				funEventGroup.shadowCopy(_o67);
			}
		}
		else
		{
			// funEventGroup is null when nothing is read.
			funEventGroup=null;
		}
		// The next item goes to fruitSlots.
		BaseData _o69=(stream.readDataFullNotNull());
		if(_o69!=null)
		{
			if(_o69 is FruitSlotsPartData _dFruitSlots)
			{
				fruitSlots=_dFruitSlots;
			}
			else
			{
				// A new FruitSlotsPartData is created for a read object that failed the is-test.
				fruitSlots=new FruitSlotsPartData();
				if(!_o69.GetType().IsAssignableFrom(typeof(FruitSlotsPartData)))
				{
					stream.throwTypeReadError(typeof(FruitSlotsPartData),_o69.GetType());
				}
				fruitSlots.shadowCopy(_o69);
			}
		}
		else
		{
			// fruitSlots is cleared on a null read.
			fruitSlots=null;
		}
		// The next item goes to golf.
		BaseData _o71=(stream.readDataFullNotNull());
		if(_o71!=null)
		{
			if(_o71 is GolfPartData _dGolf)
			{
				// The read GolfPartData is kept as golf.
				golf=_dGolf;
			}
			else
			{
				golf=new GolfPartData();
				if(!_o71.GetType().IsAssignableFrom(typeof(GolfPartData)))
				{
					stream.throwTypeReadError(typeof(GolfPartData),_o71.GetType());
				}
				// Copies the read data into golf.
				golf.shadowCopy(_o71);
			}
		}
		else
		{
			// A null read leaves golf null.
			golf=null;
		}
		// The next item goes to dlc.
		BaseData _o76=(stream.readDataFullNotNull());
		if(_o76!=null)
		{
			if(_o76 is DlcPartData _dDlc)
			{
				dlc=_dDlc;
			}
			else
			{
				dlc=new DlcPartData();
				// Passes only for DlcPartData or one of its bases.
				if(!_o76.GetType().IsAssignableFrom(typeof(DlcPartData)))
				{
					stream.throwTypeReadError(typeof(DlcPartData),_o76.GetType());
				}
				dlc.shadowCopy(_o76);
			}
		}
		else
		{
			// dlc is null when nothing is read.
			dlc=null;
		}
		// The next item goes to pveSubmitProp, whose type is spelled PVESubmitPropPartData. The
		// type tests use that exact class.
		BaseData _o78=(stream.readDataFullNotNull());
		if(_o78!=null)
		{
			if(_o78 is PVESubmitPropPartData _dPveSubmitProp)
			{
				pveSubmitProp=_dPveSubmitProp;
			}
			else
			{
				// Fallback instance of PVESubmitPropPartData.
				pveSubmitProp=new PVESubmitPropPartData();
				if(!_o78.GetType().IsAssignableFrom(typeof(PVESubmitPropPartData)))
				{
					stream.throwTypeReadError(typeof(PVESubmitPropPartData),_o78.GetType());
				}
				pveSubmitProp.shadowCopy(_o78);
			}
		}
		else
		{
			// pveSubmitProp is cleared on a null read.
			pveSubmitProp=null;
		}
		// The next item goes to gashapon.
		BaseData _o80=(stream.readDataFullNotNull());
		if(_o80!=null)
		{
			if(_o80 is GashaponPartData _dGashapon)
			{
				// Direct assignment of the read GashaponPartData.
				gashapon=_dGashapon;
			}
			else
			{
				gashapon=new GashaponPartData();
				if(!_o80.GetType().IsAssignableFrom(typeof(GashaponPartData)))
				{
					stream.throwTypeReadError(typeof(GashaponPartData),_o80.GetType());
				}
				// Fills the new gashapon from the read object.
				gashapon.shadowCopy(_o80);
			}
		}
		else
		{
			// A null read leaves gashapon null.
			gashapon=null;
		}
		// The next item goes to subsectionRank, whose declared type is GSubsectionRankPartData.
		// Checks and construction use that class.
		BaseData _o85=(stream.readDataFullNotNull());
		if(_o85!=null)
		{
			if(_o85 is GSubsectionRankPartData _dSubsectionRank)
			{
				// A GSubsectionRankPartData or subclass is stored as is.
				subsectionRank=_dSubsectionRank;
			}
			else
			{
				subsectionRank=new GSubsectionRankPartData();
				if(!_o85.GetType().IsAssignableFrom(typeof(GSubsectionRankPartData)))
				{
					// Mismatch report for subsectionRank, naming GSubsectionRankPartData as the
					// expected type.
					stream.throwTypeReadError(typeof(GSubsectionRankPartData),_o85.GetType());
				}
				subsectionRank.shadowCopy(_o85);
			}
		}
		else
		{
			// subsectionRank is null when nothing is read.
			subsectionRank=null;
		}
		// The next item goes to functionBuildingLevelUP.
		BaseData _o86=(stream.readDataFullNotNull());
		if(_o86!=null)
		{
			if(_o86 is FunctionBuildingLevelUPPartData _dFunctionBuildingLevelUP)
			{
				functionBuildingLevelUP=_dFunctionBuildingLevelUP;
			}
			else
			{
				// Reached when the read object is not a FunctionBuildingLevelUPPartData.
				functionBuildingLevelUP=new FunctionBuildingLevelUPPartData();
				if(!_o86.GetType().IsAssignableFrom(typeof(FunctionBuildingLevelUPPartData)))
				{
					stream.throwTypeReadError(typeof(FunctionBuildingLevelUPPartData),_o86.GetType());
				}
				functionBuildingLevelUP.shadowCopy(_o86);
			}
		}
		else
		{
			// A null read leaves functionBuildingLevelUP null.
			functionBuildingLevelUP=null;
		}
		// The next item goes to vipLevel.
		BaseData _o89=(stream.readDataFullNotNull());
		if(_o89!=null)
		{
			if(_o89 is VipLevelPartData _dVipLevel)
			{
				// The read object becomes vipLevel directly.
				vipLevel=_dVipLevel;
			}
			else
			{
				vipLevel=new VipLevelPartData();
				if(!_o89.GetType().IsAssignableFrom(typeof(VipLevelPartData)))
				{
					stream.throwTypeReadError(typeof(VipLevelPartData),_o89.GetType());
				}
				// Copies the read data into vipLevel.
				vipLevel.shadowCopy(_o89);
			}
		}
		else
		{
			// vipLevel is cleared on a null read.
			vipLevel=null;
		}
		// The next item goes to npcBranch.
		BaseData _o90=(stream.readDataFullNotNull());
		if(_o90!=null)
		{
			if(_o90 is NpcBranchPartData _dNpcBranch)
			{
				npcBranch=_dNpcBranch;
			}
			else
			{
				npcBranch=new NpcBranchPartData();
				// Accepts NpcBranchPartData or a base type of it; anything else takes the error
				// path.
				if(!_o90.GetType().IsAssignableFrom(typeof(NpcBranchPartData)))
				{
					stream.throwTypeReadError(typeof(NpcBranchPartData),_o90.GetType());
				}
				npcBranch.shadowCopy(_o90);
			}
		}
		else
		{
			// npcBranch is null when the slot is empty.
			npcBranch=null;
		}
		// The next item goes to pvpCamp.
		BaseData _o94=(stream.readDataFullNotNull());
		if(_o94!=null)
		{
			if(_o94 is PvpCampPartData _dPvpCamp)
			{
				pvpCamp=_dPvpCamp;
			}
			else
			{
				// Fallback instance of PvpCampPartData.
				pvpCamp=new PvpCampPartData();
				if(!_o94.GetType().IsAssignableFrom(typeof(PvpCampPartData)))
				{
					stream.throwTypeReadError(typeof(PvpCampPartData),_o94.GetType());
				}
				pvpCamp.shadowCopy(_o94);
			}
		}
		else
		{
			// A null read leaves pvpCamp null.
			pvpCamp=null;
		}
		// The next item goes to activityLimitTimePassLevel, which is separate from
		// limitTimePassLevel read earlier.
		BaseData _o95=(stream.readDataFullNotNull());
		if(_o95!=null)
		{
			if(_o95 is ActivityLimitTimePassLevelPartData _dActivityLimitTimePassLevel)
			{
				// An exact or subclass match is stored directly.
				activityLimitTimePassLevel=_dActivityLimitTimePassLevel;
			}
			else
			{
				activityLimitTimePassLevel=new ActivityLimitTimePassLevelPartData();
				if(!_o95.GetType().IsAssignableFrom(typeof(ActivityLimitTimePassLevelPartData)))
				{
					stream.throwTypeReadError(typeof(ActivityLimitTimePassLevelPartData),_o95.GetType());
				}
				// Fills activityLimitTimePassLevel from the base-typed object.
				activityLimitTimePassLevel.shadowCopy(_o95);
			}
		}
		else
		{
			// activityLimitTimePassLevel is cleared on a null read.
			activityLimitTimePassLevel=null;
		}
		// The next item goes to monoply. monopolyNew, read last, is a different field with its own
		// type.
		BaseData _o96=(stream.readDataFullNotNull());
		if(_o96!=null)
		{
			if(_o96 is MonoplyPartData _dMonoply)
			{
				monoply=_dMonoply;
			}
			else
			{
				// Reached when the read object is not a MonoplyPartData.
				monoply=new MonoplyPartData();
				if(!_o96.GetType().IsAssignableFrom(typeof(MonoplyPartData)))
				{
					stream.throwTypeReadError(typeof(MonoplyPartData),_o96.GetType());
				}
				monoply.shadowCopy(_o96);
			}
		}
		else
		{
			// monoply is null when nothing is read.
			monoply=null;
		}
		// The next item goes to tiggerSlots.
		BaseData _o98=(stream.readDataFullNotNull());
		if(_o98!=null)
		{
			if(_o98 is TiggerSlotsPartData _dTiggerSlots)
			{
				// Direct use of the read TiggerSlotsPartData.
				tiggerSlots=_dTiggerSlots;
			}
			else
			{
				tiggerSlots=new TiggerSlotsPartData();
				if(!_o98.GetType().IsAssignableFrom(typeof(TiggerSlotsPartData)))
				{
					stream.throwTypeReadError(typeof(TiggerSlotsPartData),_o98.GetType());
				}
				// Copies the read data into tiggerSlots.
				tiggerSlots.shadowCopy(_o98);
			}
		}
		else
		{
			// A null read leaves tiggerSlots null.
			tiggerSlots=null;
		}
		// The next item goes to treasureHunt. treasureHunt2, read later, is a separate field and
		// type.
		BaseData _o99=(stream.readDataFullNotNull());
		if(_o99!=null)
		{
			if(_o99 is TreasureHuntPartData _dTreasureHunt)
			{
				treasureHunt=_dTreasureHunt;
			}
			else
			{
				treasureHunt=new TreasureHuntPartData();
				// Passes for TreasureHuntPartData or one of its bases.
				if(!_o99.GetType().IsAssignableFrom(typeof(TreasureHuntPartData)))
				{
					stream.throwTypeReadError(typeof(TreasureHuntPartData),_o99.GetType());
				}
				treasureHunt.shadowCopy(_o99);
			}
		}
		else
		{
			// treasureHunt is cleared on a null read.
			treasureHunt=null;
		}
		// The next item goes to newTower, distinct from tower read earlier.
		BaseData _o102=(stream.readDataFullNotNull());
		if(_o102!=null)
		{
			if(_o102 is NewTowerPartData _dNewTower)
			{
				newTower=_dNewTower;
			}
			else
			{
				// A fresh NewTowerPartData is created when the is-test fails.
				newTower=new NewTowerPartData();
				if(!_o102.GetType().IsAssignableFrom(typeof(NewTowerPartData)))
				{
					stream.throwTypeReadError(typeof(NewTowerPartData),_o102.GetType());
				}
				newTower.shadowCopy(_o102);
			}
		}
		else
		{
			// A null read leaves newTower null.
			newTower=null;
		}
		// The next item goes to blackJack.
		BaseData _o103=(stream.readDataFullNotNull());
		if(_o103!=null)
		{
			if(_o103 is BlackJackPartData _dBlackJack)
			{
				// The stream's object is kept as blackJack.
				blackJack=_dBlackJack;
			}
			else
			{
				blackJack=new BlackJackPartData();
				if(!_o103.GetType().IsAssignableFrom(typeof(BlackJackPartData)))
				{
					stream.throwTypeReadError(typeof(BlackJackPartData),_o103.GetType());
				}
				// Fills blackJack from the read object.
				blackJack.shadowCopy(_o103);
			}
		}
		else
		{
			// blackJack is null when nothing is read.
			blackJack=null;
		}
		// The next item goes to cardSolitaire.
		BaseData _o104=(stream.readDataFullNotNull());
		if(_o104!=null)
		{
			if(_o104 is CardSolitairePartData _dCardSolitaire)
			{
				cardSolitaire=_dCardSolitaire;
			}
			else
			{
				// Fallback instance of CardSolitairePartData.
				cardSolitaire=new CardSolitairePartData();
				if(!_o104.GetType().IsAssignableFrom(typeof(CardSolitairePartData)))
				{
					stream.throwTypeReadError(typeof(CardSolitairePartData),_o104.GetType());
				}
				cardSolitaire.shadowCopy(_o104);
			}
		}
		else
		{
			// cardSolitaire is cleared on a null read.
			cardSolitaire=null;
		}
		// The next item goes to smashEgg.
		BaseData _o105=(stream.readDataFullNotNull());
		if(_o105!=null)
		{
			if(_o105 is SmashEggPartData _dSmashEgg)
			{
				// Direct assignment of the read object.
				smashEgg=_dSmashEgg;
			}
			else
			{
				smashEgg=new SmashEggPartData();
				if(!_o105.GetType().IsAssignableFrom(typeof(SmashEggPartData)))
				{
					// Mismatch report for smashEgg, with the expected type first.
					stream.throwTypeReadError(typeof(SmashEggPartData),_o105.GetType());
				}
				smashEgg.shadowCopy(_o105);
			}
		}
		else
		{
			// A null read leaves smashEgg null.
			smashEgg=null;
		}
		// The next item goes to guessColor.
		BaseData _o106=(stream.readDataFullNotNull());
		if(_o106!=null)
		{
			if(_o106 is GuessColorPartData _dGuessColor)
			{
				guessColor=_dGuessColor;
			}
			else
			{
				// Reached when the read object is not a GuessColorPartData.
				guessColor=new GuessColorPartData();
				if(!_o106.GetType().IsAssignableFrom(typeof(GuessColorPartData)))
				{
					stream.throwTypeReadError(typeof(GuessColorPartData),_o106.GetType());
				}
				// Copies the read data into guessColor.
				guessColor.shadowCopy(_o106);
			}
		}
		else
		{
			// guessColor is cleared on a null read.
			guessColor=null;
		}
		// The next item goes to treasureHunt2.
		BaseData _o108=(stream.readDataFullNotNull());
		if(_o108!=null)
		{
			if(_o108 is TreasureHunt2PartData _dTreasureHunt2)
			{
				// A TreasureHunt2PartData or subclass is stored directly.
				treasureHunt2=_dTreasureHunt2;
			}
			else
			{
				treasureHunt2=new TreasureHunt2PartData();
				if(!_o108.GetType().IsAssignableFrom(typeof(TreasureHunt2PartData)))
				{
					stream.throwTypeReadError(typeof(TreasureHunt2PartData),_o108.GetType());
				}
				treasureHunt2.shadowCopy(_o108);
			}
		}
		else
		{
			// treasureHunt2 is null when nothing is read.
			treasureHunt2=null;
		}
		// The next item goes to dotsBoxes.
		BaseData _o109=(stream.readDataFullNotNull());
		if(_o109!=null)
		{
			if(_o109 is DotsBoxesPartData _dDotsBoxes)
			{
				dotsBoxes=_dDotsBoxes;
			}
			else
			{
				dotsBoxes=new DotsBoxesPartData();
				// Rejects read types outside DotsBoxesPartData and its bases.
				if(!_o109.GetType().IsAssignableFrom(typeof(DotsBoxesPartData)))
				{
					stream.throwTypeReadError(typeof(DotsBoxesPartData),_o109.GetType());
				}
				dotsBoxes.shadowCopy(_o109);
			}
		}
		else
		{
			// A null read leaves dotsBoxes null.
			dotsBoxes=null;
		}
		// The next item goes to goldenFlower.
		BaseData _o110=(stream.readDataFullNotNull());
		if(_o110!=null)
		{
			if(_o110 is GoldenFlowerPartData _dGoldenFlower)
			{
				goldenFlower=_dGoldenFlower;
			}
			else
			{
				// Fallback instance of GoldenFlowerPartData.
				goldenFlower=new GoldenFlowerPartData();
				if(!_o110.GetType().IsAssignableFrom(typeof(GoldenFlowerPartData)))
				{
					stream.throwTypeReadError(typeof(GoldenFlowerPartData),_o110.GetType());
				}
				// Fills goldenFlower from the base-typed object.
				goldenFlower.shadowCopy(_o110);
			}
		}
		else
		{
			// goldenFlower is cleared on a null read.
			goldenFlower=null;
		}
		// The next item goes to lastWin.
		BaseData _o111=(stream.readDataFullNotNull());
		if(_o111!=null)
		{
			if(_o111 is LastWinPartData _dLastWin)
			{
				// The read LastWinPartData becomes lastWin.
				lastWin=_dLastWin;
			}
			else
			{
				lastWin=new LastWinPartData();
				if(!_o111.GetType().IsAssignableFrom(typeof(LastWinPartData)))
				{
					stream.throwTypeReadError(typeof(LastWinPartData),_o111.GetType());
				}
				lastWin.shadowCopy(_o111);
			}
		}
		else
		{
			// lastWin is null when nothing is read.
			lastWin=null;
		}
		// The next item goes to buildItemPreSale.
		BaseData _o113=(stream.readDataFullNotNull());
		if(_o113!=null)
		{
			if(_o113 is BuildItemPreSalePartData _dBuildItemPreSale)
			{
				buildItemPreSale=_dBuildItemPreSale;
			}
			else
			{
				// Reached when the read object is not a BuildItemPreSalePartData.
				buildItemPreSale=new BuildItemPreSalePartData();
				if(!_o113.GetType().IsAssignableFrom(typeof(BuildItemPreSalePartData)))
				{
					stream.throwTypeReadError(typeof(BuildItemPreSalePartData),_o113.GetType());
				}
				// Copies the read data into buildItemPreSale.
				buildItemPreSale.shadowCopy(_o113);
			}
		}
		else
		{
			// A null read leaves buildItemPreSale null.
			buildItemPreSale=null;
		}
		// The next item goes to adventure. personalAdventure and forestAdventure are separate
		// fields read later.
		BaseData _o114=(stream.readDataFullNotNull());
		if(_o114!=null)
		{
			if(_o114 is AdventurePartData _dAdventure)
			{
				// Direct use of the read object.
				adventure=_dAdventure;
			}
			else
			{
				adventure=new AdventurePartData();
				if(!_o114.GetType().IsAssignableFrom(typeof(AdventurePartData)))
				{
					stream.throwTypeReadError(typeof(AdventurePartData),_o114.GetType());
				}
				adventure.shadowCopy(_o114);
			}
		}
		else
		{
			// adventure is cleared on a null read.
			adventure=null;
		}
		// The next item goes to phasedAward.
		BaseData _o115=(stream.readDataFullNotNull());
		if(_o115!=null)
		{
			if(_o115 is PhasedAwardPartData _dPhasedAward)
			{
				phasedAward=_dPhasedAward;
			}
			else
			{
				phasedAward=new PhasedAwardPartData();
				// Passes for PhasedAwardPartData or a base of it.
				if(!_o115.GetType().IsAssignableFrom(typeof(PhasedAwardPartData)))
				{
					stream.throwTypeReadError(typeof(PhasedAwardPartData),_o115.GetType());
				}
				phasedAward.shadowCopy(_o115);
			}
		}
		else
		{
			// phasedAward is null when nothing is read.
			phasedAward=null;
		}
		// The next item goes to personalAdventure.
		BaseData _o116=(stream.readDataFullNotNull());
		if(_o116!=null)
		{
			if(_o116 is PersonalAdventurePartData _dPersonalAdventure)
			{
				personalAdventure=_dPersonalAdventure;
			}
			else
			{
				// Fallback instance of PersonalAdventurePartData.
				personalAdventure=new PersonalAdventurePartData();
				if(!_o116.GetType().IsAssignableFrom(typeof(PersonalAdventurePartData)))
				{
					stream.throwTypeReadError(typeof(PersonalAdventurePartData),_o116.GetType());
				}
				personalAdventure.shadowCopy(_o116);
			}
		}
		else
		{
			// A null read leaves personalAdventure null.
			personalAdventure=null;
		}
		// The next item goes to constellChallenge.
		BaseData _o117=(stream.readDataFullNotNull());
		if(_o117!=null)
		{
			if(_o117 is ConstellChallengePartData _dConstellChallenge)
			{
				// An exact or subclass match is stored as is.
				constellChallenge=_dConstellChallenge;
			}
			else
			{
				constellChallenge=new ConstellChallengePartData();
				if(!_o117.GetType().IsAssignableFrom(typeof(ConstellChallengePartData)))
				{
					stream.throwTypeReadError(typeof(ConstellChallengePartData),_o117.GetType());
				}
				// Fills constellChallenge from the read object.
				constellChallenge.shadowCopy(_o117);
			}
		}
		else
		{
			// constellChallenge is cleared on a null read.
			constellChallenge=null;
		}
		// The next item goes to activityReturnEncore.
		BaseData _o120=(stream.readDataFullNotNull());
		if(_o120!=null)
		{
			if(_o120 is ActivityReturnEncorePartData _dActivityReturnEncore)
			{
				activityReturnEncore=_dActivityReturnEncore;
			}
			else
			{
				// Reached when the read object is not an ActivityReturnEncorePartData.
				activityReturnEncore=new ActivityReturnEncorePartData();
				if(!_o120.GetType().IsAssignableFrom(typeof(ActivityReturnEncorePartData)))
				{
					stream.throwTypeReadError(typeof(ActivityReturnEncorePartData),_o120.GetType());
				}
				activityReturnEncore.shadowCopy(_o120);
			}
		}
		else
		{
			// activityReturnEncore is null when nothing is read.
			activityReturnEncore=null;
		}
		// The next item goes to giftPackNewTemplate.
		BaseData _o122=(stream.readDataFullNotNull());
		if(_o122!=null)
		{
			if(_o122 is GiftPackNewTemplatePartData _dGiftPackNewTemplate)
			{
				// Direct assignment of the read object.
				giftPackNewTemplate=_dGiftPackNewTemplate;
			}
			else
			{
				giftPackNewTemplate=new GiftPackNewTemplatePartData();
				if(!_o122.GetType().IsAssignableFrom(typeof(GiftPackNewTemplatePartData)))
				{
					stream.throwTypeReadError(typeof(GiftPackNewTemplatePartData),_o122.GetType());
				}
				// Copies the read data into giftPackNewTemplate.
				giftPackNewTemplate.shadowCopy(_o122);
			}
		}
		else
		{
			// A null read leaves giftPackNewTemplate null.
			giftPackNewTemplate=null;
		}
		// The next item goes to pvpCollectExchange.
		BaseData _o123=(stream.readDataFullNotNull());
		if(_o123!=null)
		{
			if(_o123 is PvpCollectExchangePartData _dPvpCollectExchange)
			{
				pvpCollectExchange=_dPvpCollectExchange;
			}
			else
			{
				pvpCollectExchange=new PvpCollectExchangePartData();
				// Accepts PvpCollectExchangePartData or one of its bases only.
				if(!_o123.GetType().IsAssignableFrom(typeof(PvpCollectExchangePartData)))
				{
					stream.throwTypeReadError(typeof(PvpCollectExchangePartData),_o123.GetType());
				}
				pvpCollectExchange.shadowCopy(_o123);
			}
		}
		else
		{
			// pvpCollectExchange is cleared on a null read.
			pvpCollectExchange=null;
		}
		// The next item goes to flopCards.
		BaseData _o125=(stream.readDataFullNotNull());
		if(_o125!=null)
		{
			if(_o125 is FlopCardsPartData _dFlopCards)
			{
				flopCards=_dFlopCards;
			}
			else
			{
				// Fallback instance of FlopCardsPartData.
				flopCards=new FlopCardsPartData();
				if(!_o125.GetType().IsAssignableFrom(typeof(FlopCardsPartData)))
				{
					stream.throwTypeReadError(typeof(FlopCardsPartData),_o125.GetType());
				}
				flopCards.shadowCopy(_o125);
			}
		}
		else
		{
			// flopCards is null when nothing is read.
			flopCards=null;
		}
		// The next item goes to puzzleGame.
		BaseData _o126=(stream.readDataFullNotNull());
		if(_o126!=null)
		{
			if(_o126 is PuzzleGamePartData _dPuzzleGame)
			{
				// The stream's object is kept as puzzleGame.
				puzzleGame=_dPuzzleGame;
			}
			else
			{
				puzzleGame=new PuzzleGamePartData();
				if(!_o126.GetType().IsAssignableFrom(typeof(PuzzleGamePartData)))
				{
					stream.throwTypeReadError(typeof(PuzzleGamePartData),_o126.GetType());
				}
				// Fills puzzleGame from the base-typed object.
				puzzleGame.shadowCopy(_o126);
			}
		}
		else
		{
			// A null read leaves puzzleGame null.
			puzzleGame=null;
		}
		// The next item goes to winningStreakRank.
		BaseData _o127=(stream.readDataFullNotNull());
		if(_o127!=null)
		{
			if(_o127 is WinningStreakRankPartData _dWinningStreakRank)
			{
				winningStreakRank=_dWinningStreakRank;
			}
			else
			{
				// Reached when the read object is not a WinningStreakRankPartData.
				winningStreakRank=new WinningStreakRankPartData();
				if(!_o127.GetType().IsAssignableFrom(typeof(WinningStreakRankPartData)))
				{
					stream.throwTypeReadError(typeof(WinningStreakRankPartData),_o127.GetType());
				}
				winningStreakRank.shadowCopy(_o127);
			}
		}
		else
		{
			// winningStreakRank is cleared on a null read.
			winningStreakRank=null;
		}
		// The next item goes to beatBoss.
		BaseData _o128=(stream.readDataFullNotNull());
		if(_o128!=null)
		{
			if(_o128 is BeatBossPartData _dBeatBoss)
			{
				// Direct use of the read BeatBossPartData.
				beatBoss=_dBeatBoss;
			}
			else
			{
				beatBoss=new BeatBossPartData();
				if(!_o128.GetType().IsAssignableFrom(typeof(BeatBossPartData)))
				{
					// Mismatch report for beatBoss.
					stream.throwTypeReadError(typeof(BeatBossPartData),_o128.GetType());
				}
				beatBoss.shadowCopy(_o128);
			}
		}
		else
		{
			// beatBoss is null when nothing is read.
			beatBoss=null;
		}
		// The next item goes to tangramGame.
		BaseData _o129=(stream.readDataFullNotNull());
		if(_o129!=null)
		{
			if(_o129 is TangramGamePartData _dTangramGame)
			{
				tangramGame=_dTangramGame;
			}
			else
			{
				// Fallback instance of TangramGamePartData.
				tangramGame=new TangramGamePartData();
				if(!_o129.GetType().IsAssignableFrom(typeof(TangramGamePartData)))
				{
					stream.throwTypeReadError(typeof(TangramGamePartData),_o129.GetType());
				}
				// Copies the read data into tangramGame.
				tangramGame.shadowCopy(_o129);
			}
		}
		else
		{
			// A null read leaves tangramGame null.
			tangramGame=null;
		}
		// The next item goes to decorate.
		BaseData _o131=(stream.readDataFullNotNull());
		if(_o131!=null)
		{
			if(_o131 is DecoratePartData _dDecorate)
			{
				decorate=_dDecorate;
			}
			else
			{
				decorate=new DecoratePartData();
				// Passes for DecoratePartData or one of its bases.
				if(!_o131.GetType().IsAssignableFrom(typeof(DecoratePartData)))
				{
					stream.throwTypeReadError(typeof(DecoratePartData),_o131.GetType());
				}
				decorate.shadowCopy(_o131);
			}
		}
		else
		{
			// decorate is cleared on a null read.
			decorate=null;
		}
		// The next item goes to emigratedCompetition.
		BaseData _o133=(stream.readDataFullNotNull());
		if(_o133!=null)
		{
			if(_o133 is EmigratedCompetitionPartData _dEmigratedCompetition)
			{
				// An exact or subclass match is stored directly.
				emigratedCompetition=_dEmigratedCompetition;
			}
			else
			{
				emigratedCompetition=new EmigratedCompetitionPartData();
				if(!_o133.GetType().IsAssignableFrom(typeof(EmigratedCompetitionPartData)))
				{
					stream.throwTypeReadError(typeof(EmigratedCompetitionPartData),_o133.GetType());
				}
				emigratedCompetition.shadowCopy(_o133);
			}
		}
		else
		{
			// emigratedCompetition is null when nothing is read.
			emigratedCompetition=null;
		}
		// The next item goes to other.
		BaseData _o134=(stream.readDataFullNotNull());
		if(_o134!=null)
		{
			if(_o134 is OtherPartData _dOther)
			{
				other=_dOther;
			}
			else
			{
				// Reached when the read object is not an OtherPartData.
				other=new OtherPartData();
				if(!_o134.GetType().IsAssignableFrom(typeof(OtherPartData)))
				{
					stream.throwTypeReadError(typeof(OtherPartData),_o134.GetType());
				}
				// Fills other from the read object.
				other.shadowCopy(_o134);
			}
		}
		else
		{
			// A null read leaves other null.
			other=null;
		}
		// The next item goes to anniversary.
		BaseData _o135=(stream.readDataFullNotNull());
		if(_o135!=null)
		{
			if(_o135 is AnniversaryPartData _dAnniversary)
			{
				// The read AnniversaryPartData becomes anniversary.
				anniversary=_dAnniversary;
			}
			else
			{
				anniversary=new AnniversaryPartData();
				if(!_o135.GetType().IsAssignableFrom(typeof(AnniversaryPartData)))
				{
					stream.throwTypeReadError(typeof(AnniversaryPartData),_o135.GetType());
				}
				anniversary.shadowCopy(_o135);
			}
		}
		else
		{
			// anniversary is cleared on a null read.
			anniversary=null;
		}
		// The next item goes to newPveCommitProps, separate from pveSubmitProp read earlier.
		BaseData _o137=(stream.readDataFullNotNull());
		if(_o137!=null)
		{
			if(_o137 is NewPveCommitPropsPartData _dNewPveCommitProps)
			{
				newPveCommitProps=_dNewPveCommitProps;
			}
			else
			{
				// Fallback instance of NewPveCommitPropsPartData.
				newPveCommitProps=new NewPveCommitPropsPartData();
				if(!_o137.GetType().IsAssignableFrom(typeof(NewPveCommitPropsPartData)))
				{
					stream.throwTypeReadError(typeof(NewPveCommitPropsPartData),_o137.GetType());
				}
				newPveCommitProps.shadowCopy(_o137);
			}
		}
		else
		{
			// newPveCommitProps is null when nothing is read.
			newPveCommitProps=null;
		}
		// The next item goes to degradedGiftPack.
		BaseData _o138=(stream.readDataFullNotNull());
		if(_o138!=null)
		{
			if(_o138 is DegradedGiftPackPartData _dDegradedGiftPack)
			{
				// Direct assignment of the read object.
				degradedGiftPack=_dDegradedGiftPack;
			}
			else
			{
				degradedGiftPack=new DegradedGiftPackPartData();
				if(!_o138.GetType().IsAssignableFrom(typeof(DegradedGiftPackPartData)))
				{
					stream.throwTypeReadError(typeof(DegradedGiftPackPartData),_o138.GetType());
				}
				// Copies the read data into degradedGiftPack.
				degradedGiftPack.shadowCopy(_o138);
			}
		}
		else
		{
			// A null read leaves degradedGiftPack null.
			degradedGiftPack=null;
		}
		// The next item goes to dinnerParty. dinnerPartyMerge, read later, is a separate field.
		BaseData _o142=(stream.readDataFullNotNull());
		if(_o142!=null)
		{
			if(_o142 is DinnerPartyPartData _dDinnerParty)
			{
				dinnerParty=_dDinnerParty;
			}
			else
			{
				dinnerParty=new DinnerPartyPartData();
				// Accepts DinnerPartyPartData or a base of it only.
				if(!_o142.GetType().IsAssignableFrom(typeof(DinnerPartyPartData)))
				{
					stream.throwTypeReadError(typeof(DinnerPartyPartData),_o142.GetType());
				}
				dinnerParty.shadowCopy(_o142);
			}
		}
		else
		{
			// dinnerParty is cleared on a null read.
			dinnerParty=null;
		}
		// The next item goes to boardGame.
		BaseData _o143=(stream.readDataFullNotNull());
		if(_o143!=null)
		{
			if(_o143 is BoardGamePartData _dBoardGame)
			{
				boardGame=_dBoardGame;
			}
			else
			{
				// Reached when the read object is not a BoardGamePartData.
				boardGame=new BoardGamePartData();
				if(!_o143.GetType().IsAssignableFrom(typeof(BoardGamePartData)))
				{
					stream.throwTypeReadError(typeof(BoardGamePartData),_o143.GetType());
				}
				boardGame.shadowCopy(_o143);
			}
		}
		else
		{
			// boardGame is null when nothing is read.
			boardGame=null;
		}
		// The next item goes to airBalloon.
		BaseData _o147=(stream.readDataFullNotNull());
		if(_o147!=null)
		{
			if(_o147 is AirBalloonPartData _dAirBalloon)
			{
				// An exact or subclass match is kept as airBalloon.
				airBalloon=_dAirBalloon;
			}
			else
			{
				airBalloon=new AirBalloonPartData();
				if(!_o147.GetType().IsAssignableFrom(typeof(AirBalloonPartData)))
				{
					stream.throwTypeReadError(typeof(AirBalloonPartData),_o147.GetType());
				}
				// Fills airBalloon from the base-typed object.
				airBalloon.shadowCopy(_o147);
			}
		}
		else
		{
			// A null read leaves airBalloon null.
			airBalloon=null;
		}
		// The next item goes to community.
		BaseData _o150=(stream.readDataFullNotNull());
		if(_o150!=null)
		{
			if(_o150 is CommunityPartData _dCommunity)
			{
				community=_dCommunity;
			}
			else
			{
				// Fallback instance of CommunityPartData.
				community=new CommunityPartData();
				if(!_o150.GetType().IsAssignableFrom(typeof(CommunityPartData)))
				{
					stream.throwTypeReadError(typeof(CommunityPartData),_o150.GetType());
				}
				community.shadowCopy(_o150);
			}
		}
		else
		{
			// community is cleared on a null read.
			community=null;
		}
		// The next item goes to debrisExchangeShop.
		BaseData _o151=(stream.readDataFullNotNull());
		if(_o151!=null)
		{
			if(_o151 is DebrisExchangeShopPartData _dDebrisExchangeShop)
			{
				// Direct use of the read object.
				debrisExchangeShop=_dDebrisExchangeShop;
			}
			else
			{
				debrisExchangeShop=new DebrisExchangeShopPartData();
				if(!_o151.GetType().IsAssignableFrom(typeof(DebrisExchangeShopPartData)))
				{
					// Mismatch report for debrisExchangeShop, with the expected type first.
					stream.throwTypeReadError(typeof(DebrisExchangeShopPartData),_o151.GetType());
				}
				debrisExchangeShop.shadowCopy(_o151);
			}
		}
		else
		{
			// debrisExchangeShop is null when nothing is read.
			debrisExchangeShop=null;
		}
		// The next item goes to eatChicken.
		BaseData _o152=(stream.readDataFullNotNull());
		if(_o152!=null)
		{
			if(_o152 is EatChickenPartData _dEatChicken)
			{
				eatChicken=_dEatChicken;
			}
			else
			{
				// Reached when the read object is not an EatChickenPartData.
				eatChicken=new EatChickenPartData();
				if(!_o152.GetType().IsAssignableFrom(typeof(EatChickenPartData)))
				{
					stream.throwTypeReadError(typeof(EatChickenPartData),_o152.GetType());
				}
				eatChicken.shadowCopy(_o152);
			}
		}
		else
		{
			// A null read leaves eatChicken null.
			eatChicken=null;
		}
		// The next item goes to cardCollect.
		BaseData _o153=(stream.readDataFullNotNull());
		if(_o153!=null)
		{
			if(_o153 is CardCollectPartData _dCardCollect)
			{
				// The stream's object becomes cardCollect.
				cardCollect=_dCardCollect;
			}
			else
			{
				cardCollect=new CardCollectPartData();
				if(!_o153.GetType().IsAssignableFrom(typeof(CardCollectPartData)))
				{
					stream.throwTypeReadError(typeof(CardCollectPartData),_o153.GetType());
				}
				// Copies the read data into cardCollect.
				cardCollect.shadowCopy(_o153);
			}
		}
		else
		{
			// cardCollect is cleared on a null read.
			cardCollect=null;
		}
		// The next item goes to diyCollect, whose type is spelled DIYCollectPartData. Checks and
		// construction use that class.
		BaseData _o154=(stream.readDataFullNotNull());
		if(_o154!=null)
		{
			if(_o154 is DIYCollectPartData _dDiyCollect)
			{
				diyCollect=_dDiyCollect;
			}
			else
			{
				// Fallback instance of DIYCollectPartData.
				diyCollect=new DIYCollectPartData();
				if(!_o154.GetType().IsAssignableFrom(typeof(DIYCollectPartData)))
				{
					stream.throwTypeReadError(typeof(DIYCollectPartData),_o154.GetType());
				}
				diyCollect.shadowCopy(_o154);
			}
		}
		else
		{
			// diyCollect is null when nothing is read.
			diyCollect=null;
		}
		// The next item goes to activityTask.
		BaseData _o156=(stream.readDataFullNotNull());
		if(_o156!=null)
		{
			if(_o156 is ActivityTaskPartData _dActivityTask)
			{
				activityTask=_dActivityTask;
			}
			else
			{
				activityTask=new ActivityTaskPartData();
				// Passes for ActivityTaskPartData or one of its bases.
				if(!_o156.GetType().IsAssignableFrom(typeof(ActivityTaskPartData)))
				{
					stream.throwTypeReadError(typeof(ActivityTaskPartData),_o156.GetType());
				}
				activityTask.shadowCopy(_o156);
			}
		}
		else
		{
			// A null read leaves activityTask null.
			activityTask=null;
		}
		// The next item goes to jewelMerge.
		BaseData _o159=(stream.readDataFullNotNull());
		if(_o159!=null)
		{
			if(_o159 is JewelMergePartData _dJewelMerge)
			{
				// Direct assignment of the read object.
				jewelMerge=_dJewelMerge;
			}
			else
			{
				jewelMerge=new JewelMergePartData();
				if(!_o159.GetType().IsAssignableFrom(typeof(JewelMergePartData)))
				{
					stream.throwTypeReadError(typeof(JewelMergePartData),_o159.GetType());
				}
				// Fills jewelMerge from the read object.
				jewelMerge.shadowCopy(_o159);
			}
		}
		else
		{
			// jewelMerge is cleared on a null read.
			jewelMerge=null;
		}
		// The next item goes to pvpMultipleRank.
		BaseData _o160=(stream.readDataFullNotNull());
		if(_o160!=null)
		{
			if(_o160 is PvpMultipleRankPartData _dPvpMultipleRank)
			{
				pvpMultipleRank=_dPvpMultipleRank;
			}
			else
			{
				// Reached when the read object is not a PvpMultipleRankPartData.
				pvpMultipleRank=new PvpMultipleRankPartData();
				if(!_o160.GetType().IsAssignableFrom(typeof(PvpMultipleRankPartData)))
				{
					stream.throwTypeReadError(typeof(PvpMultipleRankPartData),_o160.GetType());
				}
				pvpMultipleRank.shadowCopy(_o160);
			}
		}
		else
		{
			// pvpMultipleRank is null when nothing is read.
			pvpMultipleRank=null;
		}
		// The next item goes to prerogative.
		BaseData _o161=(stream.readDataFullNotNull());
		if(_o161!=null)
		{
			if(_o161 is PrerogativePartData _dPrerogative)
			{
				// An exact or subclass match is stored directly.
				prerogative=_dPrerogative;
			}
			else
			{
				prerogative=new PrerogativePartData();
				if(!_o161.GetType().IsAssignableFrom(typeof(PrerogativePartData)))
				{
					stream.throwTypeReadError(typeof(PrerogativePartData),_o161.GetType());
				}
				prerogative.shadowCopy(_o161);
			}
		}
		else
		{
			// A null read leaves prerogative null.
			prerogative=null;
		}
		// The next item goes to dreamFlorist.
		BaseData _o162=(stream.readDataFullNotNull());
		if(_o162!=null)
		{
			if(_o162 is DreamFloristPartData _dDreamFlorist)
			{
				dreamFlorist=_dDreamFlorist;
			}
			else
			{
				// Fallback instance of DreamFloristPartData.
				dreamFlorist=new DreamFloristPartData();
				if(!_o162.GetType().IsAssignableFrom(typeof(DreamFloristPartData)))
				{
					stream.throwTypeReadError(typeof(DreamFloristPartData),_o162.GetType());
				}
				// Copies the read data into dreamFlorist.
				dreamFlorist.shadowCopy(_o162);
			}
		}
		else
		{
			// dreamFlorist is cleared on a null read.
			dreamFlorist=null;
		}
		// The next item goes to dinnerPartyMerge.
		BaseData _o163=(stream.readDataFullNotNull());
		if(_o163!=null)
		{
			if(_o163 is DinnerPartyMergePartData _dDinnerPartyMerge)
			{
				dinnerPartyMerge=_dDinnerPartyMerge;
			}
			else
			{
				dinnerPartyMerge=new DinnerPartyMergePartData();
				// Accepts DinnerPartyMergePartData or a base of it only.
				if(!_o163.GetType().IsAssignableFrom(typeof(DinnerPartyMergePartData)))
				{
					stream.throwTypeReadError(typeof(DinnerPartyMergePartData),_o163.GetType());
				}
				dinnerPartyMerge.shadowCopy(_o163);
			}
		}
		else
		{
			// dinnerPartyMerge is null when nothing is read.
			dinnerPartyMerge=null;
		}
		// The next item goes to threeClear.
		BaseData _o165=(stream.readDataFullNotNull());
		if(_o165!=null)
		{
			if(_o165 is ThreeClearPartData _dThreeClear)
			{
				// The read ThreeClearPartData becomes threeClear.
				threeClear=_dThreeClear;
			}
			else
			{
				threeClear=new ThreeClearPartData();
				if(!_o165.GetType().IsAssignableFrom(typeof(ThreeClearPartData)))
				{
					stream.throwTypeReadError(typeof(ThreeClearPartData),_o165.GetType());
				}
				threeClear.shadowCopy(_o165);
			}
		}
		else
		{
			// A null read leaves threeClear null.
			threeClear=null;
		}
		// The next item goes to escape.
		BaseData _o166=(stream.readDataFullNotNull());
		if(_o166!=null)
		{
			if(_o166 is EscapePartData _dEscape)
			{
				escape=_dEscape;
			}
			else
			{
				// Reached when the read object is not an EscapePartData.
				escape=new EscapePartData();
				if(!_o166.GetType().IsAssignableFrom(typeof(EscapePartData)))
				{
					stream.throwTypeReadError(typeof(EscapePartData),_o166.GetType());
				}
				// Fills escape from the base-typed object.
				escape.shadowCopy(_o166);
			}
		}
		else
		{
			// escape is cleared on a null read.
			escape=null;
		}
		// The next item goes to activityBattlePass. battlePassSeason, battlePassNewSeason and
		// battlePassPro are separate fields.
		BaseData _o167=(stream.readDataFullNotNull());
		if(_o167!=null)
		{
			if(_o167 is ActivityBattlePassPartData _dActivityBattlePass)
			{
				// Direct use of the read object.
				activityBattlePass=_dActivityBattlePass;
			}
			else
			{
				activityBattlePass=new ActivityBattlePassPartData();
				if(!_o167.GetType().IsAssignableFrom(typeof(ActivityBattlePassPartData)))
				{
					stream.throwTypeReadError(typeof(ActivityBattlePassPartData),_o167.GetType());
				}
				activityBattlePass.shadowCopy(_o167);
			}
		}
		else
		{
			// activityBattlePass is null when nothing is read.
			activityBattlePass=null;
		}
		// The next item goes to bingo.
		BaseData _o168=(stream.readDataFullNotNull());
		if(_o168!=null)
		{
			if(_o168 is BingoPartData _dBingo)
			{
				bingo=_dBingo;
			}
			else
			{
				// Fallback instance of BingoPartData.
				bingo=new BingoPartData();
				if(!_o168.GetType().IsAssignableFrom(typeof(BingoPartData)))
				{
					stream.throwTypeReadError(typeof(BingoPartData),_o168.GetType());
				}
				bingo.shadowCopy(_o168);
			}
		}
		else
		{
			// A null read leaves bingo null.
			bingo=null;
		}
		// The next item goes to miniGame.
		BaseData _o169=(stream.readDataFullNotNull());
		if(_o169!=null)
		{
			if(_o169 is MiniGamePartData _dMiniGame)
			{
				// An exact or subclass match is kept as miniGame.
				miniGame=_dMiniGame;
			}
			else
			{
				miniGame=new MiniGamePartData();
				if(!_o169.GetType().IsAssignableFrom(typeof(MiniGamePartData)))
				{
					stream.throwTypeReadError(typeof(MiniGamePartData),_o169.GetType());
				}
				// Copies the read data into miniGame.
				miniGame.shadowCopy(_o169);
			}
		}
		else
		{
			// miniGame is cleared on a null read.
			miniGame=null;
		}
		// The next item goes to excavateReward, one of three excavate fields together with
		// excavateMaze and excavateMap.
		BaseData _o171=(stream.readDataFullNotNull());
		if(_o171!=null)
		{
			if(_o171 is ExcavateRewardPartData _dExcavateReward)
			{
				excavateReward=_dExcavateReward;
			}
			else
			{
				excavateReward=new ExcavateRewardPartData();
				// Passes for ExcavateRewardPartData or one of its bases.
				if(!_o171.GetType().IsAssignableFrom(typeof(ExcavateRewardPartData)))
				{
					stream.throwTypeReadError(typeof(ExcavateRewardPartData),_o171.GetType());
				}
				excavateReward.shadowCopy(_o171);
			}
		}
		else
		{
			// excavateReward is null when nothing is read.
			excavateReward=null;
		}
		// The next item goes to periodicGift.
		BaseData _o173=(stream.readDataFullNotNull());
		if(_o173!=null)
		{
			if(_o173 is PeriodicGiftPartData _dPeriodicGift)
			{
				periodicGift=_dPeriodicGift;
			}
			else
			{
				// Reached when the read object is not a PeriodicGiftPartData.
				periodicGift=new PeriodicGiftPartData();
				if(!_o173.GetType().IsAssignableFrom(typeof(PeriodicGiftPartData)))
				{
					stream.throwTypeReadError(typeof(PeriodicGiftPartData),_o173.GetType());
				}
				periodicGift.shadowCopy(_o173);
			}
		}
		else
		{
			// A null read leaves periodicGift null.
			periodicGift=null;
		}
		// The next item goes to dicePK.
		BaseData _o174=(stream.readDataFullNotNull());
		if(_o174!=null)
		{
			if(_o174 is DicePKPartData _dDicePK)
			{
				// Direct assignment of the read object.
				dicePK=_dDicePK;
			}
			else
			{
				dicePK=new DicePKPartData();
				if(!_o174.GetType().IsAssignableFrom(typeof(DicePKPartData)))
				{
					stream.throwTypeReadError(typeof(DicePKPartData),_o174.GetType());
				}
				// Fills dicePK from the read object.
				dicePK.shadowCopy(_o174);
			}
		}
		else
		{
			// dicePK is cleared on a null read.
			dicePK=null;
		}
		// The next item goes to activityBox.
		BaseData _o175=(stream.readDataFullNotNull());
		if(_o175!=null)
		{
			if(_o175 is ActivityBoxPartData _dActivityBox)
			{
				activityBox=_dActivityBox;
			}
			else
			{
				// Fallback instance of ActivityBoxPartData.
				activityBox=new ActivityBoxPartData();
				if(!_o175.GetType().IsAssignableFrom(typeof(ActivityBoxPartData)))
				{
					stream.throwTypeReadError(typeof(ActivityBoxPartData),_o175.GetType());
				}
				activityBox.shadowCopy(_o175);
			}
		}
		else
		{
			// activityBox is null when nothing is read.
			activityBox=null;
		}
		// The next item goes to excavateMaze.
		BaseData _o176=(stream.readDataFullNotNull());
		if(_o176!=null)
		{
			if(_o176 is ExcavateMazePartData _dExcavateMaze)
			{
				// The stream's object becomes excavateMaze.
				excavateMaze=_dExcavateMaze;
			}
			else
			{
				excavateMaze=new ExcavateMazePartData();
				if(!_o176.GetType().IsAssignableFrom(typeof(ExcavateMazePartData)))
				{
					// Mismatch report for excavateMaze.
					stream.throwTypeReadError(typeof(ExcavateMazePartData),_o176.GetType());
				}
				excavateMaze.shadowCopy(_o176);
			}
		}
		else
		{
			// A null read leaves excavateMaze null.
			excavateMaze=null;
		}
		// The next item goes to battlePassNewSeason.
		BaseData _o178=(stream.readDataFullNotNull());
		if(_o178!=null)
		{
			if(_o178 is BattlePassNewSeasonPartData _dBattlePassNewSeason)
			{
				battlePassNewSeason=_dBattlePassNewSeason;
			}
			else
			{
				// Reached when the read object is not a BattlePassNewSeasonPartData.
				battlePassNewSeason=new BattlePassNewSeasonPartData();
				if(!_o178.GetType().IsAssignableFrom(typeof(BattlePassNewSeasonPartData)))
				{
					stream.throwTypeReadError(typeof(BattlePassNewSeasonPartData),_o178.GetType());
				}
				// Copies the read data into battlePassNewSeason.
				battlePassNewSeason.shadowCopy(_o178);
			}
		}
		else
		{
			// battlePassNewSeason is cleared on a null read.
			battlePassNewSeason=null;
		}
		// The next item goes to mainLevelCollect.
		BaseData _o179=(stream.readDataFullNotNull());
		if(_o179!=null)
		{
			if(_o179 is MainLevelCollectPartData _dMainLevelCollect)
			{
				mainLevelCollect=_dMainLevelCollect;
			}
			else
			{
				mainLevelCollect=new MainLevelCollectPartData();
				// Accepts MainLevelCollectPartData or a base of it only.
				if(!_o179.GetType().IsAssignableFrom(typeof(MainLevelCollectPartData)))
				{
					stream.throwTypeReadError(typeof(MainLevelCollectPartData),_o179.GetType());
				}
				mainLevelCollect.shadowCopy(_o179);
			}
		}
		else
		{
			// mainLevelCollect is null when nothing is read.
			mainLevelCollect=null;
		}
		// The next item goes to subGame.
		BaseData _o180=(stream.readDataFullNotNull());
		if(_o180!=null)
		{
			if(_o180 is SubGamePartData _dSubGame)
			{
				// Direct use of the read object.
				subGame=_dSubGame;
			}
			else
			{
				subGame=new SubGamePartData();
				if(!_o180.GetType().IsAssignableFrom(typeof(SubGamePartData)))
				{
					stream.throwTypeReadError(typeof(SubGamePartData),_o180.GetType());
				}
				subGame.shadowCopy(_o180);
			}
		}
		else
		{
			// A null read leaves subGame null.
			subGame=null;
		}
		// The next item goes to gridTask.
		BaseData _o185=(stream.readDataFullNotNull());
		if(_o185!=null)
		{
			if(_o185 is GridTaskPartData _dGridTask)
			{
				gridTask=_dGridTask;
			}
			else
			{
				// Fallback instance of GridTaskPartData.
				gridTask=new GridTaskPartData();
				if(!_o185.GetType().IsAssignableFrom(typeof(GridTaskPartData)))
				{
					stream.throwTypeReadError(typeof(GridTaskPartData),_o185.GetType());
				}
				// Fills gridTask from the base-typed object.
				gridTask.shadowCopy(_o185);
			}
		}
		else
		{
			// gridTask is cleared on a null read.
			gridTask=null;
		}
		// The next item goes to pigSavingPot, which is separate from piggyBank read earlier.
		BaseData _o186=(stream.readDataFullNotNull());
		if(_o186!=null)
		{
			if(_o186 is PigSavingPotPartData _dPigSavingPot)
			{
				// An exact or subclass match is stored directly.
				pigSavingPot=_dPigSavingPot;
			}
			else
			{
				pigSavingPot=new PigSavingPotPartData();
				if(!_o186.GetType().IsAssignableFrom(typeof(PigSavingPotPartData)))
				{
					stream.throwTypeReadError(typeof(PigSavingPotPartData),_o186.GetType());
				}
				pigSavingPot.shadowCopy(_o186);
			}
		}
		else
		{
			// pigSavingPot is null when nothing is read.
			pigSavingPot=null;
		}
		// The next item goes to newTown.
		BaseData _o187=(stream.readDataFullNotNull());
		if(_o187!=null)
		{
			if(_o187 is NewTownPartData _dNewTown)
			{
				newTown=_dNewTown;
			}
			else
			{
				// Reached when the read object is not a NewTownPartData.
				newTown=new NewTownPartData();
				if(!_o187.GetType().IsAssignableFrom(typeof(NewTownPartData)))
				{
					stream.throwTypeReadError(typeof(NewTownPartData),_o187.GetType());
				}
				newTown.shadowCopy(_o187);
			}
		}
		else
		{
			// A null read leaves newTown null.
			newTown=null;
		}
		// The next item goes to battlePassPro.
		BaseData _o188=(stream.readDataFullNotNull());
		if(_o188!=null)
		{
			if(_o188 is BattlePassProPartData _dBattlePassPro)
			{
				// The read BattlePassProPartData becomes battlePassPro.
				battlePassPro=_dBattlePassPro;
			}
			else
			{
				battlePassPro=new BattlePassProPartData();
				if(!_o188.GetType().IsAssignableFrom(typeof(BattlePassProPartData)))
				{
					stream.throwTypeReadError(typeof(BattlePassProPartData),_o188.GetType());
				}
				// Copies the read data into battlePassPro.
				battlePassPro.shadowCopy(_o188);
			}
		}
		else
		{
			// battlePassPro is cleared on a null read.
			battlePassPro=null;
		}
		// The next item goes to forestAdventure.
		BaseData _o189=(stream.readDataFullNotNull());
		if(_o189!=null)
		{
			if(_o189 is ForestAdventurePartData _dForestAdventure)
			{
				forestAdventure=_dForestAdventure;
			}
			else
			{
				forestAdventure=new ForestAdventurePartData();
				// Passes for ForestAdventurePartData or one of its bases.
				if(!_o189.GetType().IsAssignableFrom(typeof(ForestAdventurePartData)))
				{
					stream.throwTypeReadError(typeof(ForestAdventurePartData),_o189.GetType());
				}
				forestAdventure.shadowCopy(_o189);
			}
		}
		else
		{
			// forestAdventure is null when nothing is read.
			forestAdventure=null;
		}
		// The next item goes to winningCard.
		BaseData _o190=(stream.readDataFullNotNull());
		if(_o190!=null)
		{
			if(_o190 is WinningCardPartData _dWinningCard)
			{
				winningCard=_dWinningCard;
			}
			else
			{
				// Fallback instance of WinningCardPartData.
				winningCard=new WinningCardPartData();
				if(!_o190.GetType().IsAssignableFrom(typeof(WinningCardPartData)))
				{
					stream.throwTypeReadError(typeof(WinningCardPartData),_o190.GetType());
				}
				winningCard.shadowCopy(_o190);
			}
		}
		else
		{
			// A null read leaves winningCard null.
			winningCard=null;
		}
		// The next item goes to multiCore.
		BaseData _o191=(stream.readDataFullNotNull());
		if(_o191!=null)
		{
			if(_o191 is MultiCorePartData _dMultiCore)
			{
				// Direct assignment of the read object.
				multiCore=_dMultiCore;
			}
			else
			{
				multiCore=new MultiCorePartData();
				if(!_o191.GetType().IsAssignableFrom(typeof(MultiCorePartData)))
				{
					stream.throwTypeReadError(typeof(MultiCorePartData),_o191.GetType());
				}
				// Fills multiCore from the read object.
				multiCore.shadowCopy(_o191);
			}
		}
		else
		{
			// multiCore is cleared on a null read.
			multiCore=null;
		}
		// The next item goes to excavateMap.
		BaseData _o192=(stream.readDataFullNotNull());
		if(_o192!=null)
		{
			if(_o192 is ExcavateMapPartData _dExcavateMap)
			{
				excavateMap=_dExcavateMap;
			}
			else
			{
				// Reached when the read object is not an ExcavateMapPartData.
				excavateMap=new ExcavateMapPartData();
				if(!_o192.GetType().IsAssignableFrom(typeof(ExcavateMapPartData)))
				{
					stream.throwTypeReadError(typeof(ExcavateMapPartData),_o192.GetType());
				}
				excavateMap.shadowCopy(_o192);
			}
		}
		else
		{
			// excavateMap is null when nothing is read.
			excavateMap=null;
		}
		// The next item goes to boxCollect.
		BaseData _o193=(stream.readDataFullNotNull());
		if(_o193!=null)
		{
			if(_o193 is BoxCollectPartData _dBoxCollect)
			{
				// An exact or subclass match is kept as boxCollect.
				boxCollect=_dBoxCollect;
			}
			else
			{
				boxCollect=new BoxCollectPartData();
				if(!_o193.GetType().IsAssignableFrom(typeof(BoxCollectPartData)))
				{
					stream.throwTypeReadError(typeof(BoxCollectPartData),_o193.GetType());
				}
				// Copies the read data into boxCollect.
				boxCollect.shadowCopy(_o193);
			}
		}
		else
		{
			// A null read leaves boxCollect null.
			boxCollect=null;
		}
		// The next item goes to olympic.
		BaseData _o194=(stream.readDataFullNotNull());
		if(_o194!=null)
		{
			if(_o194 is OlympicPartData _dOlympic)
			{
				olympic=_dOlympic;
			}
			else
			{
				olympic=new OlympicPartData();
				// Accepts OlympicPartData or a base of it only.
				if(!_o194.GetType().IsAssignableFrom(typeof(OlympicPartData)))
				{
					stream.throwTypeReadError(typeof(OlympicPartData),_o194.GetType());
				}
				olympic.shadowCopy(_o194);
			}
		}
		else
		{
			// olympic is cleared on a null read.
			olympic=null;
		}
		// The next item goes to pk.
		BaseData _o195=(stream.readDataFullNotNull());
		if(_o195!=null)
		{
			if(_o195 is PkPartData _dPk)
			{
				pk=_dPk;
			}
			else
			{
				// Fallback instance of PkPartData.
				pk=new PkPartData();
				if(!_o195.GetType().IsAssignableFrom(typeof(PkPartData)))
				{
					stream.throwTypeReadError(typeof(PkPartData),_o195.GetType());
				}
				pk.shadowCopy(_o195);
			}
		}
		else
		{
			// pk is null when nothing is read.
			pk=null;
		}
		// The next item goes to buffActivity.
		BaseData _o196=(stream.readDataFullNotNull());
		if(_o196!=null)
		{
			if(_o196 is BuffActivityPartData _dBuffActivity)
			{
				// Direct use of the read object.
				buffActivity=_dBuffActivity;
			}
			else
			{
				buffActivity=new BuffActivityPartData();
				if(!_o196.GetType().IsAssignableFrom(typeof(BuffActivityPartData)))
				{
					stream.throwTypeReadError(typeof(BuffActivityPartData),_o196.GetType());
				}
				// Fills buffActivity from the base-typed object.
				buffActivity.shadowCopy(_o196);
			}
		}
		else
		{
			// A null read leaves buffActivity null.
			buffActivity=null;
		}
		// The next item goes to continuousLevel.
		BaseData _o197=(stream.readDataFullNotNull());
		if(_o197!=null)
		{
			if(_o197 is ContinuousLevelPartData _dContinuousLevel)
			{
				continuousLevel=_dContinuousLevel;
			}
			else
			{
				// Reached when the read object is not a ContinuousLevelPartData.
				continuousLevel=new ContinuousLevelPartData();
				if(!_o197.GetType().IsAssignableFrom(typeof(ContinuousLevelPartData)))
				{
					stream.throwTypeReadError(typeof(ContinuousLevelPartData),_o197.GetType());
				}
				continuousLevel.shadowCopy(_o197);
			}
		}
		else
		{
			// continuousLevel is cleared on a null read.
			continuousLevel=null;
		}
		// The next item goes to fishing.
		BaseData _o198=(stream.readDataFullNotNull());
		if(_o198!=null)
		{
			if(_o198 is FishingPartData _dFishing)
			{
				// The stream's object becomes fishing.
				fishing=_dFishing;
			}
			else
			{
				fishing=new FishingPartData();
				if(!_o198.GetType().IsAssignableFrom(typeof(FishingPartData)))
				{
					stream.throwTypeReadError(typeof(FishingPartData),_o198.GetType());
				}
				// Copies the read data into fishing.
				fishing.shadowCopy(_o198);
			}
		}
		else
		{
			// fishing is null when nothing is read.
			fishing=null;
		}
		// The next item goes to signIn, separate from monthSign read earlier.
		BaseData _o199=(stream.readDataFullNotNull());
		if(_o199!=null)
		{
			if(_o199 is SignInPartData _dSignIn)
			{
				signIn=_dSignIn;
			}
			else
			{
				signIn=new SignInPartData();
				// Passes for SignInPartData or one of its bases.
				if(!_o199.GetType().IsAssignableFrom(typeof(SignInPartData)))
				{
					stream.throwTypeReadError(typeof(SignInPartData),_o199.GetType());
				}
				signIn.shadowCopy(_o199);
			}
		}
		else
		{
			// A null read leaves signIn null.
			signIn=null;
		}
		// The last item goes to monopolyNew. Any read added after this block must also be written
		// at the matching position in the stream.
		BaseData _o200=(stream.readDataFullNotNull());
		if(_o200!=null)
		{
			if(_o200 is MonopolyNewPartData _dMonopolyNew)
			{
				monopolyNew=_dMonopolyNew;
			}
			else
			{
				// Fallback instance of MonopolyNewPartData.
				monopolyNew=new MonopolyNewPartData();
				if(!_o200.GetType().IsAssignableFrom(typeof(MonopolyNewPartData)))
				{
					stream.throwTypeReadError(typeof(MonopolyNewPartData),_o200.GetType());
				}
				// Fills monopolyNew from the read object.
				monopolyNew.shadowCopy(_o200);
			}
		}
		else
		{
			// monopolyNew is cleared on a null read.
			monopolyNew=null;
		}
		// Closes the object opened by startReadObj, using the value it returned. Execution reaches
		// this point only after every read above has run, so the number and order of those reads
		// must match what the writer produced.
		stream.endReadObj(_lCount);
	}
}
