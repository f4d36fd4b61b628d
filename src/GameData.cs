/*
 * Fills a set of static UI strings with either Chinese or English text, chosen once when the
 * component wakes. Awake takes a bool from PreviewLabs.Unity3dAndroid.isZhCN(), stores it in
 * Game.bzhCN and runs set_zh or set_en. Each of those setters assigns every field below. Other
 * scripts read the fields through the class name, so they need no reference to this component, but
 * the values exist only after Awake has run.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity does not serialize static fields, so none of these strings show in the Inspector or get
/// saved with the scene; they live only in memory once a setter has run.
/// </summary>
[Serializable()]
public class GameData : MonoBehaviour {

    /// <summary>
    /// Main menu button labels; the longer menu texts start at T_Desc.
    /// </summary>
    public  static string T_Start;
    public  static string T_RemoveAdLabel;
    public  static string T_DescLabel;
    public  static string T_AboutLabel;
    public  static string T_Exit;
    /// <summary>
    /// T_Desc, T_About and T_RemoveAd are multi-line bodies that break lines with \r\n, so whatever
    /// shows them needs room for every line.
    /// </summary>
    public  static string T_Desc;
    public  static string T_About;
    public  static string T_RemoveAd;
    public  static string BYAD;
    public  static string BYZFB;

    /// <summary>
    /// Each ammunition name is followed by a field with the same stem plus Desc that holds its
    /// description.
    /// </summary>
    public  static string T_Paodan;
    public  static string T_PaodanDesc;
    public  static string T_CJDI;
    public  static string T_CJDIDesc;
    public  static string T_CJDII;
    public  static string T_CJDIIDesc;
    public  static string T_CJDIII;
    public  static string T_CJDIIIDesc;
    public  static string T_FSDI;
    public  static string T_FSDIDesc;
    public  static string T_FSDII;
    public  static string T_FSDIIDesc;
    public  static string T_FSDIII;
    public  static string T_FSDIIIDesc;
    public  static string T_JSDI;
    public  static string T_JSDIDesc;
    public  static string T_JSDII;
    public  static string T_JSDIIDesc;

    /// <summary>
    /// End-of-level messages come in halves, so a value such as the level number can sit between
    /// them.
    /// </summary>
    public  static string T_NextLevel;
    public  static string T_SuccessMsg1;
    public  static string T_SuccessMsg2;
    public  static string T_Replay;
    public  static string T_Fail1;
    public  static string T_Fail2;

    /// <summary>
    /// Penalty texts, each stating a 10% change to one attribute.
    /// </summary>
    public  static string T_GJLDown;
    public  static string T_ShootTimeUp;
    public  static string T_MoveSpeedDown;
    public  static string T_FYLDown;

    /// <summary>
    /// T_GetDiamonds1 and T_GetDiamonds2 bracket a count; T_GetDiamonds3 is a separate prefix.
    /// </summary>
    public  static string T_GetDiamonds1;
    public  static string T_GetDiamonds2;
    public  static string T_GetDiamonds3;

    public  static string T_PaodaoEmpty;

    /// <summary>
    /// Shop and package strings; several of them begin with a space or a comma so they can follow
    /// other text directly.
    /// </summary>
    public  static string T_PackageLabel;
    public  static string T_Count;
    public  static string T_Use;
    public  static string T_Buy;
    public  static string T_BuySuccess;
    public  static string T_Price;
    public  static string T_DiamondsNotEnough;
    public  static string T_Consume;
    public  static string T_Diamond;
    public  static string T_InputGreater;
    public  static string T_InputDigital;
    public  static string T_Shoping;
    public  static string T_BuyDiamonds;
    public  static string T_Props;   
    public  static string T_GetDiamondsByAd;
    public  static string T_Ad;
    public  static string T_HB;

    /// <summary>
    /// Attribute panel labels end in a full-width colon in both languages, so a value can follow
    /// them.
    /// </summary>
    public  static string T_PlayProperty;
    public  static string T_Force;
    public  static string T_ShootTime;
    public  static string T_MoveSpeed;
    public  static string T_Defense;
    public  static string T_LifeValue;
    public  static string T_ForceDesc;
    public  static string T_ShootTimeDesc;
    public  static string T_MoveSpeedDesc;
    public  static string T_DefenseDesc;
    public  static string T_Update;
    public  static string T_UpdateSuccess;
    public  static string T_ShootTimeMin;
    public  static string T_Consumed;
    public  static string T_MoveSpeedMax;



    /// <summary>
    /// Unity runs every Awake in a scene before any Start, so scripts that read these strings in
    /// Start or later get the chosen language. A script that reads them in its own Awake may run
    /// first and see null, because by default Unity sets no Awake order between objects.
    /// </summary>
    public virtual void Awake() {
        // The flag is stored on Game, not here, so other scripts can branch on the language
        // without touching this class.
        Game.bzhCN=PreviewLabs.Unity3dAndroid.isZhCN();
        // Exactly one setter runs, and any field it does not assign stays null.
        if(Game.bzhCN)set_zh();
        else set_en();
    }
    public virtual void Start() {
    }
    public virtual void Update() {
    }
    /// <summary>
    /// Assigns the Chinese text. It must cover the same fields as set_en: a field left out of one
    /// setter stays null in that language. If both setters are called at run time, a field left out
    /// keeps the other language's text.
    /// </summary>
    public  virtual   void set_zh()
    {
        T_Start="开    始";
        T_RemoveAdLabel="去除广告";
        T_DescLabel="介    绍";        
        // T_AboutLabel gets the same English text in both setters.
        T_AboutLabel="More Games";
        T_Exit="退    出";
        // Numbered paragraphs are joined with +, and each ends with two \r\n pairs, which leaves a
        // blank line between them.
        T_Desc="3D雷神（霹雳）坦克是一款画面细致、场景丰富\r\n、战斗激烈的坦克类对战类游戏，玩家可以根据自己操作使\r\n坦克达到前进、后退、旋转、发射等效果，\r\n其具有非常上乘的可玩性。其具体特色如下所列：\r\n\r\n"+"1. 3D画面，通过手机触屏进行滑动移动，通过点击屏幕射击。\r\n\r\n"+"2. 游戏有丰富的敌军坦克，可分普通、稀有、\r\n关卡坦克，每一关卡都设定关卡坦克，同时\r\n敌军坦克属性会随着闯关数目的增加而变强。\r\n\r\n"+"3.游戏内有这丰富的种类炮弹及导弹，每种弹药的功能都不一样。\r\n\r\n"+"4.玩家可以对坦克进行改装，来达到提高不同的属性值。\r\n如生命、防御、移动速度、攻击力、发射间隔速度等。\r\n\r\n"+"5.无限的关卡模式，积分排行、游戏暂停功能。";
        T_About="官方微博:http://social.example/0000000000\r\nQQ群:000000000";
        // This text describes two ways, which match the two labels BYAD and BYZFB assigned just
        // after it.
        T_RemoveAd="方式一:点击广告获得120积分即可去除广告,\r\n并可获得相应钻石\r\n方式二:通过支付宝支付3元即可去除广告,\r\n并可获得5000钻石.";
        BYAD="广告方式";
        BYZFB="3元";

        T_Paodan="炮弹";
        T_PaodanDesc="介绍:攻击力:100";
        T_CJDI="穿甲弹I型";
        T_CJDIDesc="介绍:对普通坦克进行致死打击,对BOSS坦克扣除15%血量";
        T_CJDII="穿甲弹II型";
        T_CJDIIDesc="介绍:对普通坦克进行致死打击,对BOSS坦克扣除20%血量";
        T_CJDIII="穿甲弹III型";
        T_CJDIIIDesc="介绍:对普通坦克进行致死打击,对BOSS坦克扣除25%血量";
        T_FSDI="腐蚀弹I型";
        T_FSDIDesc="介绍:对普通坦克进行致死打击,对BOSS类坦克强制扣除15%防御";
        T_FSDII="腐蚀弹II型";
        T_FSDIIDesc="介绍:对普通坦克进行致死打击,对BOSS类坦克强制扣除20%防御";
        T_FSDIII="腐蚀弹III型";
        T_FSDIIIDesc="介绍:对普通坦克进行致死打击,对BOSS类坦克强制扣除25%防御";
        T_JSDI="减速弹I型";
        T_JSDIDesc="介绍:对普通坦克进行致死打击,对BOSS类坦克减速25%";
        T_JSDII="减速弹II型";
        T_JSDIIDesc="介绍:对普通坦克进行致死打击,对BOSS类坦克减速50%";

        T_NextLevel="下一关";
        T_SuccessMsg1="恭喜,第";
        T_SuccessMsg2="关闯关成功。";
        T_Replay="重玩";
        T_Fail1="第";
        // Ends in a colon, so the loss amount can follow directly.
        T_Fail2="关,闯关失败。损失:";

        T_GJLDown="攻击力降低10%";
        T_ShootTimeUp="发射间隔慢10%";
        T_MoveSpeedDown="移动速度慢10%";
        T_FYLDown="防御力降低10%";

        T_GetDiamonds1="捡到";
        T_GetDiamonds2="颗钻石";
        T_GetDiamonds3="获得";

        T_PaodaoEmpty="炮弹已经用完,请到商城购买.";

        T_PackageLabel="包 裹";
        // The leading space keeps these labels apart from the text they follow.
        T_Count=" 数量:";
        T_Use="使用";
        T_Buy="购买";
        T_BuySuccess="购买成功";
        T_Price=" 价格:";
        T_DiamondsNotEnough="钻石不够";
        T_Consume=",花费";
        T_Diamond="钻石";
        T_InputGreater="请输入数字大于0";
        T_InputDigital="请输入数字";
        T_Shoping="商城";
        T_BuyDiamonds="购买钻石";
        T_Props="道具";
        T_GetDiamondsByAd="点击广告获得钻石(1积分=3钻石)";
        T_Ad="广告";
        T_HB="元";
        T_PlayProperty="属性";
        T_Force="攻击力：";
        T_ShootTime="发射间隔：";
        T_MoveSpeed="移动速度：";
        T_Defense="防御力：";
        T_LifeValue="生命值：";
        // The per-diamond amounts in these descriptions are text only; this class applies none of
        // them.
        T_ForceDesc="每个钻石提高攻击力0.3点";
        T_ShootTimeDesc="每个钻石降低发射时间0.002点";
        T_MoveSpeedDesc="每个钻石提高移动速度0.005点";
        T_DefenseDesc="每个钻石提高防御力0.1点";
        T_Update="升级";
        T_UpdateSuccess="升级成功";
        T_ShootTimeMin="发射间隔已经到达了最小值,不能再升级";
        T_Consumed="花费了";
        T_MoveSpeedMax="移动速度已经到达了最大值,不能再升级";
     }
    /// <summary>
    /// Assigns the English text to the same fields as set_zh. Several pieces carry leading or
    /// trailing spaces because, unlike Chinese, English needs gaps where a piece meets a number or
    /// another word.
    /// </summary>
    public virtual void set_en()
    {
        T_Start="Start";
        T_RemoveAdLabel="Shopping";
        T_DescLabel="Introduction";
        T_AboutLabel="More Games";
        T_Exit="Exit";
        T_Desc="Raytheon (Perak) tank is a detailed picture, scene, \r\nand fierce battle tank class arcade games,the players according to their own operations to \r\nmake the tank to reach forward and backward, rotate, \r\nand launch effect, which has a very superior playability.\r\nIts specific features are listed below:\r\n\r\n"+"1. 3D screen, slide mobile phone touch screen, by clicking on the screen shot.\r\n\r\n"+"2. The game has a wealth of enemy tanks, can be divided into ordinary, \r\nrare, boss tanks.Each level has the boss and enemy tanks \r\nproperty will become strong with the increase in the number of  levels.\r\n\r\n"+"3.The rich variety of artillery shells and missiles in the game, each type of ammunition is not the same.\r\n\r\n"+"4.Players can tank modified to improve the different attribute values. such as life, defense, \r\nmovement speed, attack power, speed of firing interval.\r\n\r\n"+"5. Unlimited Game levels model, integral rankings, game pause function.";
        T_About="E-mail:contact@studio.example";
        // The leading \r\n puts a blank line above the single ad offer.
        T_RemoveAd="\r\nClick ads to get diamonds(99 diamonds per click ).";
        BYAD="Ads";
        BYZFB="3 RMB";
        T_Paodan="Shells";
        T_PaodanDesc="Description: Attack Power: 100";
        T_CJDI="Penetrators I";
        T_CJDIDesc="Description: Mortal Strike ordinary tanks, BOSS tank less 15% blood";
        T_CJDII="Penetrators II";
        T_CJDIIDesc="Description: Mortal Strike ordinary tanks, BOSS tank less 20% blood";
        T_CJDIII="Penetrators III";
        T_CJDIIIDesc="Description: Mortal Strike ordinary tanks, BOSS tank less 25% blood";
        T_FSDI="Corrosion bomb I";
        T_FSDIDesc="Description:Lethal blow to the ordinary tank and  BOSS class tanks compulsory deduction of 15% defense";
        T_FSDII="Corrosion bomb II";
        T_FSDIIDesc="Description:Lethal blow to the ordinary tank and  BOSS class tanks compulsory deduction of 20% defense";
        T_FSDIII="Corrosion bomb III";
        T_FSDIIIDesc="Description:Lethal blow to the ordinary tank and  BOSS class tanks compulsory deduction of 25% defense";
        T_JSDI="Deceleration bomb I";
        T_JSDIDesc="Description:BOSS class tank deceleration of 25%  and lethal blow to the ordinary tank";
        T_JSDII="Deceleration bomb II";
        T_JSDIIDesc="Description:BOSS class tank deceleration of 50%  and lethal blow to the ordinary tank";

        T_NextLevel="NextLevel";
        // Joined around a level number, 3 gives "Success,Pass 3 Level,Congratulations!"; the
        // trailing and leading spaces in the halves make both gaps.
        T_SuccessMsg1="Success,Pass ";
        T_SuccessMsg2=" Level,Congratulations!";
        T_Replay="Replay";
        // In the same way, "Fail " + 2 + " Level.Loss:" reads "Fail 2 Level.Loss:", with the loss
        // amount after the colon.
        T_Fail1="Fail ";
        T_Fail2=" Level.Loss:";

        T_GJLDown=" Attack power reduced by 10%";
        T_ShootTimeUp="Shoot Time increase by 10%";
        T_MoveSpeedDown="Moving slowly to 10%";
        T_FYLDown="Defense is reduced by 10%";
        // With a count of 40 these give "Picked up 40 Diamonds".
        T_GetDiamonds1="Picked up ";
        T_GetDiamonds2=" Diamonds";
        T_GetDiamonds3="Get ";

        T_PaodaoEmpty="The shells have been used up, \r\nplease go to the shopping to buy.";

        T_PackageLabel="Packages";
        T_Count=" Count:";
        T_Use="Use";
        T_Buy="Purchase";
        T_BuySuccess="Successfully purchased";
        T_Price=" Price:";
        T_DiamondsNotEnough="Diamond is not enough";
        // Starts with a comma and ends with a space, so it can continue an earlier phrase and be
        // followed by an amount.
        T_Consume=",Consumed ";
        // The leading space separates the word from a number written before it.
        T_Diamond=" Diamonds";
        T_InputGreater="Please enter a number greater than 0";
        T_InputDigital="Please enter the number";
        T_Shoping="Shopping";
        T_BuyDiamonds="Diamonds";
        T_Props="Props";
        T_GetDiamondsByAd="Click ads(99 diamonds per click )";
        T_Ad="Ads";
        T_HB=" rmb";
        T_PlayProperty="Player";
        // The full-width colons match the Chinese labels, so a value placed after them lines up
        // the same way in both languages.
        T_Force="Attack Power：";
        T_ShootTime="Shot Time：";
        T_MoveSpeed="Move Speed：";
        T_Defense="Defense：";
        T_LifeValue="LifeValue：";
        T_ForceDesc="Each diamond is 0.3 point increase attack power";
        T_ShootTimeDesc="Reduce ShootTime of 0.002 points for each diamond";
        T_MoveSpeedDesc="Each diamond is increased movement speed 0.005";
        T_DefenseDesc="Each diamond is increased  Defense 0.1";
        T_Update="Upgrade";
        T_UpdateSuccess="Successfully Upgrade";
        T_ShootTimeMin="Firing interval has reached the minimum, can not upgrade";
        T_Consumed="Consumed ";
        T_MoveSpeedMax="Mobile speed has reached the maximum, you can not upgrade";
	
   }
}
