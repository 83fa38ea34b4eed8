/*
 * Writes a player's list data into the compact "simple" byte form and lets one instance take over
 * another instance's feature fields by plain assignment. Both overrides work over the same set of
 * feature fields declared on this partial class, in the same order. toWriteBytesSimple walks the
 * fields in a fixed sequence and hands each non-null one to the stream. toShadowCopy reassigns
 * each field from a source object of the same type. A null field is reported to nullObjError by
 * name instead of being written, and a source of the wrong type makes the shadow copy change
 * nothing.
 */
using ShineEngine;

public partial class HPlayerListData:GPlayerListData
{
    /// <summary>
    /// Writes each feature field in the sequence below by passing it to writeDataSimpleNotNull. The
    /// null test in front of each call means that method is only reached with a non-null value. The
    /// order of the calls is the byte layout: the first field's bytes come first. Moving, inserting
    /// or dropping a line therefore changes where every later field starts in the written stream.
    /// </summary>
    protected override void toWriteBytesSimple(BytesWriteStream stream)
    {
        // Every line below has the same shape: test the field, write it when present, and
        // otherwise pass the field's own name as a string to nullObjError so the report names the
        // missing field. A null field gets no bytes from its line. If a field is renamed, its
        // string has to be updated by hand, because nothing in the code ties the literal to the
        // field.
        if(hsystem!=null) stream.writeDataSimpleNotNull(hsystem); else nullObjError("hsystem");
        if(hfunc!=null) stream.writeDataSimpleNotNull(hfunc); else nullObjError("hfunc");
        if(hactivity!=null) stream.writeDataSimpleNotNull(hactivity); else nullObjError("hactivity");
        if(hrole!=null) stream.writeDataSimpleNotNull(hrole); else nullObjError("hrole");
        if(hscene!=null) stream.writeDataSimpleNotNull(hscene); else nullObjError("hscene");
        if(hcharacter!=null) stream.writeDataSimpleNotNull(hcharacter); else nullObjError("hcharacter");
        if(hsocial!=null) stream.writeDataSimpleNotNull(hsocial); else nullObjError("hsocial");
        if(hbag!=null) stream.writeDataSimpleNotNull(hbag); else nullObjError("hbag");
        if(hmail!=null) stream.writeDataSimpleNotNull(hmail); else nullObjError("hmail");
        if(hquest!=null) stream.writeDataSimpleNotNull(hquest); else nullObjError("hquest");
        if(hguide!=null) stream.writeDataSimpleNotNull(hguide); else nullObjError("hguide");
        if(hfriend!=null) stream.writeDataSimpleNotNull(hfriend); else nullObjError("hfriend");
        if(hachievement!=null) stream.writeDataSimpleNotNull(hachievement); else nullObjError("hachievement");
        // Example: with building null, this line writes nothing for it, so whatever follows
        // hachievement's bytes is not building's data. The only trace of building is the
        // nullObjError call that names it.
        if(building!=null) stream.writeDataSimpleNotNull(building); else nullObjError("building");
        if(store!=null) stream.writeDataSimpleNotNull(store); else nullObjError("store");
        if(hunion!=null) stream.writeDataSimpleNotNull(hunion); else nullObjError("hunion");
        if(bundle!=null) stream.writeDataSimpleNotNull(bundle); else nullObjError("bundle");
        if(dailyReward!=null) stream.writeDataSimpleNotNull(dailyReward); else nullObjError("dailyReward");
        if(cardTower!=null) stream.writeDataSimpleNotNull(cardTower); else nullObjError("cardTower");
        if(piggyBank!=null) stream.writeDataSimpleNotNull(piggyBank); else nullObjError("piggyBank");
        if(donut!=null) stream.writeDataSimpleNotNull(donut); else nullObjError("donut");
        if(subscribe!=null) stream.writeDataSimpleNotNull(subscribe); else nullObjError("subscribe");
        if(kite!=null) stream.writeDataSimpleNotNull(kite); else nullObjError("kite");
        if(tower!=null) stream.writeDataSimpleNotNull(tower); else nullObjError("tower");
        if(advertise!=null) stream.writeDataSimpleNotNull(advertise); else nullObjError("advertise");
        if(dailyChallenge!=null) stream.writeDataSimpleNotNull(dailyChallenge); else nullObjError("dailyChallenge");
        // Each field keeps its own slot in the sequence regardless of its name;
        // operationsActivity1 sits between dailyChallenge and shake.
        if(operationsActivity1!=null) stream.writeDataSimpleNotNull(operationsActivity1); else nullObjError("operationsActivity1");
        if(shake!=null) stream.writeDataSimpleNotNull(shake); else nullObjError("shake");
        if(radar!=null) stream.writeDataSimpleNotNull(radar); else nullObjError("radar");
        if(peach!=null) stream.writeDataSimpleNotNull(peach); else nullObjError("peach");
        if(diaryDailyTask!=null) stream.writeDataSimpleNotNull(diaryDailyTask); else nullObjError("diaryDailyTask");
        if(battlePassSeason!=null) stream.writeDataSimpleNotNull(battlePassSeason); else nullObjError("battlePassSeason");
        if(limitTimePassLevel!=null) stream.writeDataSimpleNotNull(limitTimePassLevel); else nullObjError("limitTimePassLevel");
        if(collectExchange!=null) stream.writeDataSimpleNotNull(collectExchange); else nullObjError("collectExchange");
        if(whatsnew!=null) stream.writeDataSimpleNotNull(whatsnew); else nullObjError("whatsnew");
        if(driftingBottle!=null) stream.writeDataSimpleNotNull(driftingBottle); else nullObjError("driftingBottle");
        if(buildingItemSuitIncome!=null) stream.writeDataSimpleNotNull(buildingItemSuitIncome); else nullObjError("buildingItemSuitIncome");
        if(friendMoments!=null) stream.writeDataSimpleNotNull(friendMoments); else nullObjError("friendMoments");
        if(buildingGroupSkin!=null) stream.writeDataSimpleNotNull(buildingGroupSkin); else nullObjError("buildingGroupSkin");
        if(monthSign!=null) stream.writeDataSimpleNotNull(monthSign); else nullObjError("monthSign");
        if(luckSpin!=null) stream.writeDataSimpleNotNull(luckSpin); else nullObjError("luckSpin");
        if(millionaire!=null) stream.writeDataSimpleNotNull(millionaire); else nullObjError("millionaire");
        if(wardrobe!=null) stream.writeDataSimpleNotNull(wardrobe); else nullObjError("wardrobe");
        if(npcInteractive!=null) stream.writeDataSimpleNotNull(npcInteractive); else nullObjError("npcInteractive");
        if(funEventGroup!=null) stream.writeDataSimpleNotNull(funEventGroup); else nullObjError("funEventGroup");
        if(fruitSlots!=null) stream.writeDataSimpleNotNull(fruitSlots); else nullObjError("fruitSlots");
        if(golf!=null) stream.writeDataSimpleNotNull(golf); else nullObjError("golf");
        if(dlc!=null) stream.writeDataSimpleNotNull(dlc); else nullObjError("dlc");
        if(pveSubmitProp!=null) stream.writeDataSimpleNotNull(pveSubmitProp); else nullObjError("pveSubmitProp");
        if(gashapon!=null) stream.writeDataSimpleNotNull(gashapon); else nullObjError("gashapon");
        if(subsectionRank!=null) stream.writeDataSimpleNotNull(subsectionRank); else nullObjError("subsectionRank");
        if(functionBuildingLevelUP!=null) stream.writeDataSimpleNotNull(functionBuildingLevelUP); else nullObjError("functionBuildingLevelUP");
        if(vipLevel!=null) stream.writeDataSimpleNotNull(vipLevel); else nullObjError("vipLevel");
        if(npcBranch!=null) stream.writeDataSimpleNotNull(npcBranch); else nullObjError("npcBranch");
        if(pvpCamp!=null) stream.writeDataSimpleNotNull(pvpCamp); else nullObjError("pvpCamp");
        if(activityLimitTimePassLevel!=null) stream.writeDataSimpleNotNull(activityLimitTimePassLevel); else nullObjError("activityLimitTimePassLevel");
        if(monoply!=null) stream.writeDataSimpleNotNull(monoply); else nullObjError("monoply");
        if(tiggerSlots!=null) stream.writeDataSimpleNotNull(tiggerSlots); else nullObjError("tiggerSlots");
        // treasureHunt here and treasureHunt2 further down are separate fields. Each one has its
        // own position, its own null test and its own name in the report.
        if(treasureHunt!=null) stream.writeDataSimpleNotNull(treasureHunt); else nullObjError("treasureHunt");
        if(newTower!=null) stream.writeDataSimpleNotNull(newTower); else nullObjError("newTower");
        if(blackJack!=null) stream.writeDataSimpleNotNull(blackJack); else nullObjError("blackJack");
        if(cardSolitaire!=null) stream.writeDataSimpleNotNull(cardSolitaire); else nullObjError("cardSolitaire");
        if(smashEgg!=null) stream.writeDataSimpleNotNull(smashEgg); else nullObjError("smashEgg");
        if(guessColor!=null) stream.writeDataSimpleNotNull(guessColor); else nullObjError("guessColor");
        if(treasureHunt2!=null) stream.writeDataSimpleNotNull(treasureHunt2); else nullObjError("treasureHunt2");
        if(dotsBoxes!=null) stream.writeDataSimpleNotNull(dotsBoxes); else nullObjError("dotsBoxes");
        if(goldenFlower!=null) stream.writeDataSimpleNotNull(goldenFlower); else nullObjError("goldenFlower");
        if(lastWin!=null) stream.writeDataSimpleNotNull(lastWin); else nullObjError("lastWin");
        if(buildItemPreSale!=null) stream.writeDataSimpleNotNull(buildItemPreSale); else nullObjError("buildItemPreSale");
        if(adventure!=null) stream.writeDataSimpleNotNull(adventure); else nullObjError("adventure");
        if(phasedAward!=null) stream.writeDataSimpleNotNull(phasedAward); else nullObjError("phasedAward");
        if(personalAdventure!=null) stream.writeDataSimpleNotNull(personalAdventure); else nullObjError("personalAdventure");
        if(constellChallenge!=null) stream.writeDataSimpleNotNull(constellChallenge); else nullObjError("constellChallenge");
        if(activityReturnEncore!=null) stream.writeDataSimpleNotNull(activityReturnEncore); else nullObjError("activityReturnEncore");
        if(giftPackNewTemplate!=null) stream.writeDataSimpleNotNull(giftPackNewTemplate); else nullObjError("giftPackNewTemplate");
        if(pvpCollectExchange!=null) stream.writeDataSimpleNotNull(pvpCollectExchange); else nullObjError("pvpCollectExchange");
        if(flopCards!=null) stream.writeDataSimpleNotNull(flopCards); else nullObjError("flopCards");
        if(puzzleGame!=null) stream.writeDataSimpleNotNull(puzzleGame); else nullObjError("puzzleGame");
        if(winningStreakRank!=null) stream.writeDataSimpleNotNull(winningStreakRank); else nullObjError("winningStreakRank");
        if(beatBoss!=null) stream.writeDataSimpleNotNull(beatBoss); else nullObjError("beatBoss");
        if(tangramGame!=null) stream.writeDataSimpleNotNull(tangramGame); else nullObjError("tangramGame");
        if(decorate!=null) stream.writeDataSimpleNotNull(decorate); else nullObjError("decorate");
        if(emigratedCompetition!=null) stream.writeDataSimpleNotNull(emigratedCompetition); else nullObjError("emigratedCompetition");
        // other gets no special handling; it is written in its fixed slot between
        // emigratedCompetition and anniversary like every neighbouring field.
        if(other!=null) stream.writeDataSimpleNotNull(other); else nullObjError("other");
        if(anniversary!=null) stream.writeDataSimpleNotNull(anniversary); else nullObjError("anniversary");
        if(newPveCommitProps!=null) stream.writeDataSimpleNotNull(newPveCommitProps); else nullObjError("newPveCommitProps");
        if(degradedGiftPack!=null) stream.writeDataSimpleNotNull(degradedGiftPack); else nullObjError("degradedGiftPack");
        // dinnerParty and dinnerPartyMerge, written later, are independent fields. A null in one
        // does not affect whether the other is written.
        if(dinnerParty!=null) stream.writeDataSimpleNotNull(dinnerParty); else nullObjError("dinnerParty");
        if(boardGame!=null) stream.writeDataSimpleNotNull(boardGame); else nullObjError("boardGame");
        if(airBalloon!=null) stream.writeDataSimpleNotNull(airBalloon); else nullObjError("airBalloon");
        if(community!=null) stream.writeDataSimpleNotNull(community); else nullObjError("community");
        if(debrisExchangeShop!=null) stream.writeDataSimpleNotNull(debrisExchangeShop); else nullObjError("debrisExchangeShop");
        if(eatChicken!=null) stream.writeDataSimpleNotNull(eatChicken); else nullObjError("eatChicken");
        if(cardCollect!=null) stream.writeDataSimpleNotNull(cardCollect); else nullObjError("cardCollect");
        if(diyCollect!=null) stream.writeDataSimpleNotNull(diyCollect); else nullObjError("diyCollect");
        if(activityTask!=null) stream.writeDataSimpleNotNull(activityTask); else nullObjError("activityTask");
        if(jewelMerge!=null) stream.writeDataSimpleNotNull(jewelMerge); else nullObjError("jewelMerge");
        if(pvpMultipleRank!=null) stream.writeDataSimpleNotNull(pvpMultipleRank); else nullObjError("pvpMultipleRank");
        if(prerogative!=null) stream.writeDataSimpleNotNull(prerogative); else nullObjError("prerogative");
        if(dreamFlorist!=null) stream.writeDataSimpleNotNull(dreamFlorist); else nullObjError("dreamFlorist");
        if(dinnerPartyMerge!=null) stream.writeDataSimpleNotNull(dinnerPartyMerge); else nullObjError("dinnerPartyMerge");
        if(threeClear!=null) stream.writeDataSimpleNotNull(threeClear); else nullObjError("threeClear");
        if(escape!=null) stream.writeDataSimpleNotNull(escape); else nullObjError("escape");
        if(activityBattlePass!=null) stream.writeDataSimpleNotNull(activityBattlePass); else nullObjError("activityBattlePass");
        if(bingo!=null) stream.writeDataSimpleNotNull(bingo); else nullObjError("bingo");
        if(miniGame!=null) stream.writeDataSimpleNotNull(miniGame); else nullObjError("miniGame");
        if(excavateReward!=null) stream.writeDataSimpleNotNull(excavateReward); else nullObjError("excavateReward");
        if(periodicGift!=null) stream.writeDataSimpleNotNull(periodicGift); else nullObjError("periodicGift");
        if(dicePK!=null) stream.writeDataSimpleNotNull(dicePK); else nullObjError("dicePK");
        if(activityBox!=null) stream.writeDataSimpleNotNull(activityBox); else nullObjError("activityBox");
        if(excavateMaze!=null) stream.writeDataSimpleNotNull(excavateMaze); else nullObjError("excavateMaze");
        // battlePassNewSeason is distinct from battlePassSeason near the top of the sequence. The
        // two are written at different offsets and reported separately when null.
        if(battlePassNewSeason!=null) stream.writeDataSimpleNotNull(battlePassNewSeason); else nullObjError("battlePassNewSeason");
        if(mainLevelCollect!=null) stream.writeDataSimpleNotNull(mainLevelCollect); else nullObjError("mainLevelCollect");
        if(subGame!=null) stream.writeDataSimpleNotNull(subGame); else nullObjError("subGame");
        if(gridTask!=null) stream.writeDataSimpleNotNull(gridTask); else nullObjError("gridTask");
        if(pigSavingPot!=null) stream.writeDataSimpleNotNull(pigSavingPot); else nullObjError("pigSavingPot");
        if(newTown!=null) stream.writeDataSimpleNotNull(newTown); else nullObjError("newTown");
        if(battlePassPro!=null) stream.writeDataSimpleNotNull(battlePassPro); else nullObjError("battlePassPro");
        if(forestAdventure!=null) stream.writeDataSimpleNotNull(forestAdventure); else nullObjError("forestAdventure");
        if(winningCard!=null) stream.writeDataSimpleNotNull(winningCard); else nullObjError("winningCard");
        if(multiCore!=null) stream.writeDataSimpleNotNull(multiCore); else nullObjError("multiCore");
        if(excavateMap!=null) stream.writeDataSimpleNotNull(excavateMap); else nullObjError("excavateMap");
        if(boxCollect!=null) stream.writeDataSimpleNotNull(boxCollect); else nullObjError("boxCollect");
        if(olympic!=null) stream.writeDataSimpleNotNull(olympic); else nullObjError("olympic");
        if(pk!=null) stream.writeDataSimpleNotNull(pk); else nullObjError("pk");
        if(buffActivity!=null) stream.writeDataSimpleNotNull(buffActivity); else nullObjError("buffActivity");
        if(continuousLevel!=null) stream.writeDataSimpleNotNull(continuousLevel); else nullObjError("continuousLevel");
        if(fishing!=null) stream.writeDataSimpleNotNull(fishing); else nullObjError("fishing");
        if(signIn!=null) stream.writeDataSimpleNotNull(signIn); else nullObjError("signIn");
        // Last field in the sequence. A field appended after this line lands at the end of the
        // written bytes, and the positions of all earlier fields stay unchanged.
        if(monopolyNew!=null) stream.writeDataSimpleNotNull(monopolyNew); else nullObjError("monopolyNew");
    }

    /// <summary>
    /// Makes this object take on another object's feature fields by assigning each one directly,
    /// with no copy routine called on the field values. After it runs, each field here holds
    /// whatever the source's matching field held. Unlike the writer, it does no null checks. A null
    /// field in the source becomes null here, and a later toWriteBytesSimple on this object would
    /// then report that field through nullObjError.
    /// </summary>
    protected override void toShadowCopy(BaseData data)
    {
        // Guards the cast below. A null data or any object that is not an HPlayerListData fails
        // the is test, so the method returns with every field of this object left as it was
        // instead of throwing an InvalidCastException.
        if(!(data is HPlayerListData))
             return;

        // The cast cannot fail here because the is test has already passed. An instance of a
        // subclass also passes and is read through its HPlayerListData fields.
        HPlayerListData mData=(HPlayerListData)data;

        // The assignments follow the same field order as the writer above. Keeping the two lists
        // aligned line for line makes it easy to spot a field that has been added to one method
        // but not the other.
        hsystem=mData.hsystem;
        hfunc=mData.hfunc;
        hactivity=mData.hactivity;
        hrole=mData.hrole;
        hscene=mData.hscene;
        hcharacter=mData.hcharacter;
        hsocial=mData.hsocial;
        hbag=mData.hbag;
        hmail=mData.hmail;
        hquest=mData.hquest;
        hguide=mData.hguide;
        hfriend=mData.hfriend;
        hachievement=mData.hachievement;
        // Example: if mData.building is null while this object's building is not, this line
        // replaces it with null. A shadow copy can therefore introduce nulls that the writer will
        // later report.
        building=mData.building;
        store=mData.store;
        hunion=mData.hunion;
        bundle=mData.bundle;
        dailyReward=mData.dailyReward;
        cardTower=mData.cardTower;
        piggyBank=mData.piggyBank;
        donut=mData.donut;
        subscribe=mData.subscribe;
        kite=mData.kite;
        tower=mData.tower;
        advertise=mData.advertise;
        dailyChallenge=mData.dailyChallenge;
        operationsActivity1=mData.operationsActivity1;
        shake=mData.shake;
        radar=mData.radar;
        peach=mData.peach;
        diaryDailyTask=mData.diaryDailyTask;
        battlePassSeason=mData.battlePassSeason;
        limitTimePassLevel=mData.limitTimePassLevel;
        collectExchange=mData.collectExchange;
        whatsnew=mData.whatsnew;
        driftingBottle=mData.driftingBottle;
        buildingItemSuitIncome=mData.buildingItemSuitIncome;
        friendMoments=mData.friendMoments;
        buildingGroupSkin=mData.buildingGroupSkin;
        monthSign=mData.monthSign;
        luckSpin=mData.luckSpin;
        millionaire=mData.millionaire;
        wardrobe=mData.wardrobe;
        npcInteractive=mData.npcInteractive;
        funEventGroup=mData.funEventGroup;
        fruitSlots=mData.fruitSlots;
        golf=mData.golf;
        dlc=mData.dlc;
        pveSubmitProp=mData.pveSubmitProp;
        gashapon=mData.gashapon;
        subsectionRank=mData.subsectionRank;
        functionBuildingLevelUP=mData.functionBuildingLevelUP;
        vipLevel=mData.vipLevel;
        npcBranch=mData.npcBranch;
        pvpCamp=mData.pvpCamp;
        activityLimitTimePassLevel=mData.activityLimitTimePassLevel;
        monoply=mData.monoply;
        tiggerSlots=mData.tiggerSlots;
        // treasureHunt and treasureHunt2 are assigned separately. Each one takes only its own
        // counterpart from the source.
        treasureHunt=mData.treasureHunt;
        newTower=mData.newTower;
        blackJack=mData.blackJack;
        cardSolitaire=mData.cardSolitaire;
        smashEgg=mData.smashEgg;
        guessColor=mData.guessColor;
        treasureHunt2=mData.treasureHunt2;
        dotsBoxes=mData.dotsBoxes;
        goldenFlower=mData.goldenFlower;
        lastWin=mData.lastWin;
        buildItemPreSale=mData.buildItemPreSale;
        adventure=mData.adventure;
        phasedAward=mData.phasedAward;
        personalAdventure=mData.personalAdventure;
        constellChallenge=mData.constellChallenge;
        activityReturnEncore=mData.activityReturnEncore;
        giftPackNewTemplate=mData.giftPackNewTemplate;
        pvpCollectExchange=mData.pvpCollectExchange;
        flopCards=mData.flopCards;
        puzzleGame=mData.puzzleGame;
        winningStreakRank=mData.winningStreakRank;
        beatBoss=mData.beatBoss;
        tangramGame=mData.tangramGame;
        decorate=mData.decorate;
        emigratedCompetition=mData.emigratedCompetition;
        // Assignment is per field, not all-or-nothing. If the source's other is null, only this
        // field becomes null, and the assignments before and after still take the source's values.
        other=mData.other;
        anniversary=mData.anniversary;
        newPveCommitProps=mData.newPveCommitProps;
        degradedGiftPack=mData.degradedGiftPack;
        dinnerParty=mData.dinnerParty;
        boardGame=mData.boardGame;
        airBalloon=mData.airBalloon;
        community=mData.community;
        debrisExchangeShop=mData.debrisExchangeShop;
        eatChicken=mData.eatChicken;
        cardCollect=mData.cardCollect;
        diyCollect=mData.diyCollect;
        activityTask=mData.activityTask;
        jewelMerge=mData.jewelMerge;
        pvpMultipleRank=mData.pvpMultipleRank;
        prerogative=mData.prerogative;
        dreamFlorist=mData.dreamFlorist;
        dinnerPartyMerge=mData.dinnerPartyMerge;
        threeClear=mData.threeClear;
        escape=mData.escape;
        activityBattlePass=mData.activityBattlePass;
        bingo=mData.bingo;
        miniGame=mData.miniGame;
        excavateReward=mData.excavateReward;
        periodicGift=mData.periodicGift;
        dicePK=mData.dicePK;
        activityBox=mData.activityBox;
        excavateMaze=mData.excavateMaze;
        // Like the writer, this keeps battlePassNewSeason and battlePassSeason apart. Each one
        // takes only the source field with the same name.
        battlePassNewSeason=mData.battlePassNewSeason;
        mainLevelCollect=mData.mainLevelCollect;
        subGame=mData.subGame;
        gridTask=mData.gridTask;
        pigSavingPot=mData.pigSavingPot;
        newTown=mData.newTown;
        battlePassPro=mData.battlePassPro;
        forestAdventure=mData.forestAdventure;
        winningCard=mData.winningCard;
        multiCore=mData.multiCore;
        excavateMap=mData.excavateMap;
        boxCollect=mData.boxCollect;
        olympic=mData.olympic;
        pk=mData.pk;
        buffActivity=mData.buffActivity;
        continuousLevel=mData.continuousLevel;
        fishing=mData.fishing;
        signIn=mData.signIn;
        // Final assignment. Any field added to toWriteBytesSimple needs a matching line here;
        // otherwise a shadow copy leaves that field with this object's earlier value while all the
        // others come from the source.
        monopolyNew=mData.monopolyNew;
    }
}
