/*
 * Runs the upgrade screen shown before a battle. The player picks one of three tanks, buys three
 * stat upgrades per tank, collects skill items, and then moves on to the main game. Everything
 * this class stores persistently goes to PlayerPrefs: per-tank stat levels, unlock flags,
 * SumNumGold, skill counts, lucky and KindTank. The static tank object mirrors the levels of the
 * selected tank. A click either spends gold at once, or opens an overlay and calls
 * SetActive(false) to lock the screen's buttons; closing handlers and the public grant methods
 * call SetActive(true) to unlock them again. Real-money paths send a pay code through
 * EasySDK.CallPurchases, while separate public methods apply the grant, with RMBLevelUpSign and
 * the Skill flags remembering which grant is pending between the two steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// None of the public object fields is assigned anywhere in this class, and OnEnable dereferences
/// nearly all of them at once. Each reference must therefore be set on the component before it is
/// first enabled, or activation throws.
/// </summary>
public class PropertySceneControll : MonoBehaviour
{

    /// <summary>
    /// Panel that TankChooseControll slides to local x 0 every time the screen is enabled.
    /// </summary>
    public GameObject TankeChoose;
    public GameObject Skill;
    /// <summary>
    /// Button for the second stat. Its child sliced sprite is swapped by tank kind: one sprite for
    /// the low and middle tanks, a different one for the high tank, chosen in OnEnable and the
    /// three tank selection handlers.
    /// </summary>
    public tk2dUIItem Guided;
    public tk2dUIItem Light;
    public tk2dUIItem Shot;
    public tk2dUIItem StartButton;
    public tk2dUIItem GetCold;
    public tk2dUIItem Close;
    /// <summary>
    /// Header that MiddleControll drops to local y -1.6 as the first step of its animation.
    /// </summary>
    public tk2dSprite LevelUp;
    public GameObject MainGame;
    public GameObject MapScene;

    /// <summary>
    /// Shared overlay for two purposes, a stat upgrade offer and a skill offer. Up, WeponSystemUP
    /// and GetSkill decide which content shows: the Level methods show WeponSystemUP, the skill
    /// clicks show GetSkill, and both paths hide Up.
    /// </summary>
    public tk2dSprite PromoteBG;
    public tk2dUIItem skill1;
    public tk2dUIItem skill2;
    public tk2dUIItem skill3;
    public tk2dUIItem Get;
    public tk2dUIItem GetNow;
    public tk2dSprite GetSkill;

    public tk2dSprite Up;
    public tk2dSprite WeponSystemUP;

    /// <summary>
    /// Overlay opened by GetCold_Click. Close1_Click closes it, and so do the Spend methods when
    /// the reward panel is not open.
    /// </summary>
    public tk2dSprite Black;
    public tk2dUIItem Buy1;
    public tk2dUIItem Buy2;
    public tk2dUIItem Buy3;
    public tk2dUIItem Close1;
    /// <summary>
    /// These six backgrounds are switched on only when StartButton_Click leaves this screen for the
    /// main game. This class never hides them.
    /// </summary>
    public tk2dSprite BG;
    public tk2dSprite BG1;
    public tk2dSprite BG2;
    public tk2dSprite HBG;
    public tk2dSprite HBG1;
    public tk2dSprite HBG2;
    /// <summary>
    /// Statics, so every instance and any outside reader share them. This class only zeroes them,
    /// in OnEnable and Close_Click.
    /// </summary>
    public static int ShotPromote;
    public static int GuidePromote;
    public static int LightPromote;
    /// <summary>
    /// Flags set to 1 by the matching skill click. RMBGetSkill reads them to decide which skill
    /// count to raise, then clears all three, as do OnEnable, Close_Click and Close1_Click.
    /// </summary>
    public static int Skill1;
    public static int Skill2;
    public static int Skill3;
    /// <summary>
    /// Exactly one of these three sprites is left active by TextControll, matching tank.kindtank.
    /// </summary>
    public tk2dSprite LowTank;
    public tk2dSprite MiddleTank;
    public tk2dSprite HighTank;
    /// <summary>
    /// Only the tk2dUIItem on each of these is used here: SetActive toggles them together with the
    /// other buttons.
    /// </summary>
    public tk2dSprite Level1Tank;
    public tk2dSprite Level2Tank;
    public tk2dSprite Level3Tank;

    /// <summary>
    /// Filled by ShotLevel, GuideLevel and LightLevel. PromoteGold gets the same gold cost that the
    /// matching UpLevel method checks; yuan gets a separate per-tier number.
    /// </summary>
    public tk2dTextMesh PromoteGold;
    public tk2dTextMesh yuan;
    /// <summary>
    /// Panel shown when a stat is already at its top tier. ManjiSure closes it and unlocks the
    /// buttons again.
    /// </summary>
    public tk2dSprite Manji;
    public tk2dUIItem ManjiSure;

    /// <summary>
    /// Unlock buttons on the two tank unlock panels. Update also uses their world positions to tell
    /// a click on them apart from a click elsewhere.
    /// </summary>
    public tk2dUIItem Clear;
    public tk2dUIItem MiddleClear;
    /// <summary>
    /// Per-tier numbers written by TextControll. At the top tier each text is hidden and the
    /// matching Max sprite is shown in its place.
    /// </summary>
    public tk2dTextMesh ShotText;
    public tk2dTextMesh GuideText;
    public tk2dTextMesh LightText;
    /// <summary>
    /// Unlock panels, shown when a locked middle or high tank is picked. Update closes both on any
    /// click outside the two unlock buttons.
    /// </summary>
    public tk2dSprite TankUpToHigh;
    public tk2dSprite TankUpToMiddle;

    /// <summary>
    /// Reward opens RewardBG together with the Back button. Back_Click closes them only when no
    /// inner overlay is showing.
    /// </summary>
    public tk2dUIItem Reward;
    public tk2dUIItem Back;
    public tk2dSprite RewardBG;
    /// <summary>
    /// Mirrors the "SumNumGold" key. Every method that changes gold rewrites this text right after
    /// the write, so the label never lags the stored value within this class.
    /// </summary>
    public tk2dTextMesh SumNumGold;
    public tk2dTextMesh NumSkill1;
    public tk2dTextMesh NumSkill2;
    public tk2dTextMesh NumSkill3;
    /// <summary>
    /// While any of these three overlays is active, Back_Click will not close the reward panel.
    /// </summary>
    public tk2dSprite Black1;
    public tk2dSprite Black2;
    public tk2dSprite BlackAward;


    /// <summary>
    /// Background track started by StartButton_Click when leaving for the main game.
    /// </summary>
    public AudioClip scene_city;

    /// <summary>
    /// Played only after a successful gold-paid upgrade in one of the UpLevel methods.
    /// </summary>
    public AudioClip up;

    /// <summary>
    /// Remembers which stat's paid upgrade is pending: 1 is shot, 2 is guide, 3 is light. The three
    /// stat click handlers set it, and RMBLevelUp and UPLevel read it. It is static, so the value
    /// survives the object being disabled and re-enabled.
    /// </summary>
    private static int RMBLevelUpSign;


    /// <summary>
    /// Shown in place of the matching text by TextControll once that stat reaches its top tier. The
    /// MaxControll helpers hide them again.
    /// </summary>
    public tk2dSprite GuideMax;
    public tk2dSprite LightMax;
    public tk2dSprite ShotMax;

    public AudioClip ClickMusic;

    /// <summary>
    /// Shows the "lucky" count. The Spend methods refresh it only while it is visible and a reward
    /// overlay is up.
    /// </summary>
    public tk2dTextMesh choujiangjuan;

    /// <summary>
    /// The Spend methods hide these two overlays when they refresh choujiangjuan.
    /// </summary>
    public tk2dSprite RewardBlack1;
    public tk2dSprite Rewardblack2;


    /// <summary>
    /// Created in OnEnable only while MainGameControll.IsMainGameStart is false. Coming back to
    /// this screen mid-game therefore keeps the same object and its selection.
    /// </summary>
    public static Tank tank;
    /// <summary>
    /// Copy of the selected tank's levels. The field initializers always read the low tank's keys,
    /// so a fresh Tank mirrors the low tank until a selection handler overwrites Shot, Guided and
    /// Light. kindtank starts as LowTank because that is the enum's first member.
    /// </summary>
    public class Tank
    {
        public KindTank kindtank;
       public int Shot = PlayerPrefs.GetInt("LowTankShot");
       public int Guided = PlayerPrefs.GetInt("LowTankGuide");
       public int Light = PlayerPrefs.GetInt("LowTankLight");
       public int IsClear = PlayerPrefs.GetInt("LowTankIsClear");

    }
    /// <summary>
    /// Member order matches the integers 0, 1 and 2 that StartButton_Click stores under "KindTank"
    /// and that OnEnable reads back.
    /// </summary>
    public enum KindTank
    {
        LowTank,
        MiddleTank,
        HighTank,
    }
    /// <summary>
    /// Rebuilds the screen on every activation. It restores the tank kind, rebinds all handlers,
    /// resets pending flags, refreshes the labels, then starts the entry animations and unlocks the
    /// buttons.
    /// </summary>
    void OnEnable()
    {


        // A new Tank is only made before the main game starts. Mid-game, the existing selection is
        // kept.
        if (!MainGameControll.IsMainGameStart)
        {
            tank = new Tank();
        }

        // Restores the saved kind. A stored value other than 0, 1 or 2 matches no branch and
        // leaves tank.kindtank as it was, which is LowTank on a freshly made Tank. A missing key
        // reads as 0, giving the low tank.
        if (PlayerPrefs.GetInt("KindTank") == 0)
        {
            tank.kindtank = KindTank.LowTank;
            Guided.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("导弹升级");
            TextControll();
        }
        else if (PlayerPrefs.GetInt("KindTank") == 1)
        {
            tank.kindtank = KindTank.MiddleTank;
            Guided.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("导弹升级");
            TextControll();
        }
        else if (PlayerPrefs.GetInt("KindTank") == 2)
        {
            tank.kindtank = KindTank.HighTank;
            Guided.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("磁暴升级");
            TextControll();
        }


        // Handlers are removed before being added because OnEnable runs on every activation.
        // Without the removal, each re-enable would stack another copy and one click would fire
        // the handler several times.
        Reward.OnClick -= Reward_Click;
        Reward.OnClick += Reward_Click;
        Back.OnClick -= Back_Click;
        Back.OnClick += Back_Click;
        // The skill counters are read straight from PlayerPrefs, so counts changed while the
        // screen was disabled show up here.
        NumSkill1.text = PlayerPrefs.GetInt("Skill1").ToString();
        NumSkill2.text = PlayerPrefs.GetInt("Skill2").ToString();
        NumSkill3.text = PlayerPrefs.GetInt("Skill3").ToString();
        // These three lines always force the low tank sprite visible. The TextControll call
        // further down then corrects the visibility for the kind restored above.
        LowTank.gameObject.SetActive(true);
        MiddleTank.gameObject.SetActive(false);
        HighTank.gameObject.SetActive(false);
        // Clears any pending promote or skill choice left over from the last visit, so a stale
        // flag cannot steer RMBGetSkill.
        ShotPromote = 0;
        GuidePromote = 0;
        LightPromote = 0;
        Skill1 = 0;
        Skill2 = 0;
        Skill3 = 0;
        // Prepares iTween on the Skill object before MiddleControll starts tweening it.
        iTween.Init(Skill);
        StartButton.OnClick -= StartButton_Click;
        StartButton.OnClick += StartButton_Click;
        GetCold.OnClick -= GetCold_Click;
        GetCold.OnClick += GetCold_Click;
        Close.OnClick -= Close_Click;
        Close.OnClick += Close_Click;
        skill1.OnClick -= skill1_Click;
        skill1.OnClick += skill1_Click;
        skill2.OnClick -= skill2_Click;
        skill2.OnClick += skill2_Click;
        skill3.OnClick -= skill3_Click;
        skill3.OnClick += skill3_Click;
        Get.OnClick -= Get_Click;
        Get.OnClick += Get_Click;
        Close1.OnClick -= Close1_Click;
        Close1.OnClick += Close1_Click;
        ManjiSure.OnClick -= ManJiSure_Click;
        ManjiSure.OnClick += ManJiSure_Click;
        Clear.OnClick -= Clear_Click;
        Clear.OnClick += Clear_Click;
        MiddleClear.OnClick -= MiddleClear_Click;
        MiddleClear.OnClick += MiddleClear_Click;
        SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();

        // Needed even after the branch calls above, because the lines in between reset the tank
        // sprites to the low tank. This call shows the selected kind again.
        TextControll();


        // Both coroutines start in the same frame, so the left-column and middle-column animations
        // play at the same time.
        StartCoroutine(TankChooseControll());
        StartCoroutine(MiddleControll());
        // Unlocks every button. An overlay left open on the last visit would otherwise leave them
        // disabled.
        SetActive(true);
    }
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Staggered slide-in: the panel first, then Shot, Guided, Light and StartButton, each to local
    /// x -1.5. The waits make each tween start when the previous one ends: 0.3 + 4 × 0.2 = 1.1
    /// seconds in total.
    /// </summary>
    private IEnumerator TankChooseControll()
    {
        // easeOutBack overshoots slightly before settling at the target.
        iTween.MoveTo(TankeChoose.gameObject, iTween.Hash("x", 0f, "time", 0.3f, "islocal", true, "easeType", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(Shot.gameObject, iTween.Hash("x", -1.5f, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Guided.gameObject, iTween.Hash("x", -1.5f, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(Light.gameObject, iTween.Hash("x", -1.5f, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(StartButton.gameObject, iTween.Hash("x", -1.5f, "time", 0.2f, "islocal", true, "easeType", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Vertical slide-in for the middle column. LevelUp goes to local y -1.6, Skill to -0.4 after
    /// 0.3 seconds, then GetCold to 1 after 0.6 seconds. The method ends without waiting for that
    /// last tween.
    /// </summary>
    private IEnumerator MiddleControll()
    {
        iTween.MoveTo(LevelUp.gameObject, iTween.Hash("y", -1.6f, "time", 0.3f, "islocal", true, "easeType", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(Skill.gameObject, iTween.Hash("y", -0.4f, "time", 0.3f, "islocal", true, "easeType", iTween.EaseType.easeOutBack));
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GetCold.gameObject, iTween.Hash("y", 1f, "time", 0.3f, "islocal", true, "easeType", iTween.EaseType.easeOutBack));


    }
    /// <summary>
    /// Upgrade request for the second stat. At tier 3 or above it shows the max panel and locks the
    /// screen; otherwise GuideUpLevel charges gold or opens the paid offer.
    /// </summary>
    void Guided_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        // Set before the branch so that a later GetNow click makes RMBLevelUp and UPLevel act on
        // this stat.
        RMBLevelUpSign = 2;
        if (tank.kindtank == KindTank.LowTank)
        {
            // Each branch reads the stored key of the selected tank, not tank.Guided, so the check
            // follows PlayerPrefs even if the mirror field differs.
            if (PlayerPrefs.GetInt("LowTankGuide") >= 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);

            }
            else
            {
                GuideUpLevel();
            }

        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankGuide") >= 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);

            }
            else
            {
                GuideUpLevel();
            }



        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            if (PlayerPrefs.GetInt("HighTankGuide") >= 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
            else
            {
                GuideUpLevel();
            }



        }


    }
    /// <summary>
    /// Same flow as Guided_Click for the third stat, tagging the pending paid upgrade as 3 and
    /// treating tier 3 as the top.
    /// </summary>
    void Light_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        RMBLevelUpSign = 3;
        if (tank.kindtank == KindTank.LowTank)
        {
            // For example, a stored level of 3 shows the max panel; a level of 2 goes on to
            // LightUpLevel.
            if (PlayerPrefs.GetInt("LowTankLight") >= 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);

            }
            else
            {
                LightUpLevel();
            }
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankLight") >= 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);

            }
            else
            {
                LightUpLevel();
            }



        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            if (PlayerPrefs.GetInt("HighTankLight") >= 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
            else
            {
                LightUpLevel();
            }



        }

    }
    /// <summary>
    /// Same flow for the shot stat, whose top tier is 7 rather than 3 because its levels run 2, 3,
    /// 5, 7.
    /// </summary>
    void Shot_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        // Tags the pending paid upgrade as shot for RMBLevelUp and UPLevel.
        RMBLevelUpSign = 1;
        if (tank.kindtank == KindTank.LowTank)
        {
            if (PlayerPrefs.GetInt("LowTankShot") >= 7)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);

            }
            else
            {
                ShotUpLevel();
            }
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankShot") >= 7)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
            else
            {
                ShotUpLevel();
            }



        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            if (PlayerPrefs.GetInt("HighTankShot") >= 7)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
            else
            {
                ShotUpLevel();
            }



        }

    }
    /// <summary>
    /// Leaves this screen for the main game, then saves the chosen tank kind. The music change and
    /// click sound play first on both paths.
    /// </summary>
    void StartButton_Click()
    {
        BackgroundMusicController.Instance.Play(scene_city);
        EffectMusicController.Instance.Play(ClickMusic);
        // Before the main game has started, the round counters in GameControll are reset, so each
        // fresh start begins at time 0 with no boss and no deaths.
        if (!MainGameControll.IsMainGameStart)
        {

            // Disabling this object first means its OnEnable runs again the next time the screen
            // is shown, which rebuilds the state.
            gameObject.SetActive(false);
            BG.gameObject.SetActive(true);
            BG1.gameObject.SetActive(true);
            BG2.gameObject.SetActive(true);
            HBG.gameObject.SetActive(true);
            HBG1.gameObject.SetActive(true);
            HBG2.gameObject.SetActive(true);
            // These resets happen only on a fresh start; resuming skips them so progress in the
            // running game is kept.
            GameControll.time = 0;
            GameControll.IsBoss = false;
            GameControll.NumDie = 0;
            MainGame.gameObject.SetActive(true);
        }
        else if (MainGameControll.IsMainGameStart)
        {
            // Resuming instead clears the pause flag and re-shows the existing main game without
            // touching the counters.
            gameObject.SetActive(false);
            MainGameControll.IsMainGamePause = false;
            MainGame.gameObject.SetActive(true);
            BG.gameObject.SetActive(true);
            BG1.gameObject.SetActive(true);
            BG2.gameObject.SetActive(true);
            HBG.gameObject.SetActive(true);
            HBG1.gameObject.SetActive(true);
            HBG2.gameObject.SetActive(true);

        }
        // Stores the enum position as 0, 1 or 2. OnEnable uses it to restore the same tank next
        // time.
        if (tank.kindtank == KindTank.LowTank)
        {
            PlayerPrefs.SetInt("KindTank", 0);
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            PlayerPrefs.SetInt("KindTank", 1);
        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            PlayerPrefs.SetInt("KindTank", 2);
        }

    }
    /// <summary>
    /// Opens the Black overlay, which holds the Buy buttons and Close1, and locks the rest of the
    /// screen until one of them unlocks it.
    /// </summary>
    void GetCold_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        Black.gameObject.SetActive(true);

        SetActive(false);

    }
    /// <summary>
    /// Marks skill 1 as the pending purchase and shows the skill variant of PromoteBG, hiding Up
    /// and WeponSystemUP. RMBGetSkill later grants it.
    /// </summary>
    void skill1_Click()
    {

        EffectMusicController.Instance.Play(ClickMusic);
        // Only this flag is set. Close paths clear all three, so at most one is normally raised
        // when RMBGetSkill runs.
        Skill1 = 1;
        PromoteBG.gameObject.SetActive(true);
        Up.gameObject.SetActive(false);
        WeponSystemUP.gameObject.SetActive(false);
        GetSkill.gameObject.SetActive(true);
        SetActive(false);

    }
    /// <summary>
    /// Same as skill1_Click, for skill 2.
    /// </summary>
    void skill2_Click()
    {

        EffectMusicController.Instance.Play(ClickMusic);
        Skill2 = 1;
        PromoteBG.gameObject.SetActive(true);
        Up.gameObject.SetActive(false);
        WeponSystemUP.gameObject.SetActive(false);
        GetSkill.gameObject.SetActive(true);
        SetActive(false);

    }
    /// <summary>
    /// Same as skill1_Click, for skill 3.
    /// </summary>
    void skill3_Click()
    {

        EffectMusicController.Instance.Play(ClickMusic);
        Skill3 = 1;
        PromoteBG.gameObject.SetActive(true);
        Up.gameObject.SetActive(false);
        WeponSystemUP.gameObject.SetActive(false);
        GetSkill.gameObject.SetActive(true);
        SetActive(false);

    }
    /// <summary>
    /// Sends the skill pay code. The skill count itself is only raised by RMBGetSkill.
    /// </summary>
    void Get_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        EasySDK.CallPurchases("PAYCODE_03");
    }
    /// <summary>
    /// Grants one unit of whichever skill was flagged, saves the new count and refreshes its label.
    /// It then closes PromoteBG, unlocks the screen and clears all three flags.
    /// </summary>
    public void RMBGetSkill()
    {
        // The checks run in order 1, 2, 3, so if several flags were raised only the first one is
        // granted. If none is set, nothing is granted, but the panel is still closed and the
        // screen unlocked.
        if (Skill1 == 1)
        {
            // Read-modify-write on the key. With 4 stored, the key becomes 5 and the label shows
            // 5.
            PlayerPrefs.SetInt("Skill1", (PlayerPrefs.GetInt("Skill1") + 1));
            NumSkill1.text = PlayerPrefs.GetInt("Skill1").ToString();
        }
        else if (Skill2 == 1)
        {
            PlayerPrefs.SetInt("Skill2", (PlayerPrefs.GetInt("Skill2") + 1));
            NumSkill2.text = PlayerPrefs.GetInt("Skill2").ToString();
        }
        else if (Skill3 == 1)
        {
            PlayerPrefs.SetInt("Skill3", (PlayerPrefs.GetInt("Skill3") + 1));
            NumSkill3.text = PlayerPrefs.GetInt("Skill3").ToString();
        }

        PromoteBG.gameObject.SetActive(false);
        SetActive(true);
        Skill1 = 0;
        Skill2 = 0;
        Skill3 = 0;
    }
    /// <summary>
    /// Paid route for the stat offer: RMBLevelUp picks the pay code from RMBLevelUpSign and the
    /// current tier. UPLevel applies the upgrade.
    /// </summary>
    void GetNow_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        RMBLevelUp();


    }
    /// <summary>
    /// Dismisses PromoteBG from either variant without buying, unlocks the buttons, and clears the
    /// promote counters and skill flags so no stale choice stays pending.
    /// </summary>
    void Close_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        PromoteBG.gameObject.SetActive(false);
        SetActive(true);
        ShotPromote = 0;
        GuidePromote = 0;
        LightPromote = 0;
        Skill1 = 0;
        Skill2 = 0;
        Skill3 = 0;
    }
    /// <summary>
    /// Sends the pay code for the first Buy button. The gold itself is added by a Spend method.
    /// </summary>
    void Buy1_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        EasySDK.CallPurchases("PAYCODE_04");

    }
    /// <summary>
    /// Adds 15000 gold and 5 to lucky. For example, 2000 gold and 1 lucky become 17000 and 6.
    /// </summary>
    public void SpendTwelveRMB()
    {
        PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") + 15000);
        SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
        PlayerPrefs.SetInt("lucky", PlayerPrefs.GetInt("lucky") + 5);

        // If the purchase came from inside the reward view (lucky label visible with a reward
        // overlay up), it refreshes the lucky label and drops those overlays. Otherwise it closes
        // Black and unlocks the screen, but only when the reward panel is not open.
        if (choujiangjuan.gameObject.activeSelf == true && (RewardBlack1.gameObject.activeSelf == true || Rewardblack2.gameObject.activeSelf == true))
        {
            // Rewritten only on this path, so the lucky label stays stale when choujiangjuan is
            // hidden or no reward overlay is up.
            choujiangjuan.text = "" + PlayerPrefs.GetInt("lucky");
            RewardBlack1.gameObject.SetActive(false);
            Rewardblack2.gameObject.SetActive(false);
        }
        else if (RewardBG.gameObject.activeSelf == false)
        {
            // Skipped while RewardBG is open, so the screen buttons stay locked until Back_Click
            // closes the reward panel.
            Black.gameObject.SetActive(false);
            SetActive(true);
        }

    }
    /// <summary>
    /// Sends the pay code for the second Buy button.
    /// </summary>
    void Buy2_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        EasySDK.CallPurchases("PAYCODE_05");

    }
    /// <summary>
    /// Adds 40000 gold and 1 lucky, then closes overlays by the same rule as SpendTwelveRMB. For
    /// example, 5000 gold becomes 45000.
    /// </summary>
    public void SpendFourRMB()
    {
        PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") + 40000);
        SumNumGold.text = "" + PlayerPrefs.GetInt("SumNumGold");
        PlayerPrefs.SetInt("lucky", PlayerPrefs.GetInt("lucky") + 1);

        if (choujiangjuan.gameObject.activeSelf == true && (RewardBlack1.gameObject.activeSelf == true || Rewardblack2.gameObject.activeSelf == true))
        {
            choujiangjuan.text = "" + PlayerPrefs.GetInt("lucky");
            RewardBlack1.gameObject.SetActive(false);
            Rewardblack2.gameObject.SetActive(false);
        }
        else if (RewardBG.gameObject.activeSelf == false)
        {
            Black.gameObject.SetActive(false);
            SetActive(true);
        }
    }
    /// <summary>
    /// Sends the pay code for the third Buy button.
    /// </summary>
    void Buy3_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        EasySDK.CallPurchases("PAYCODE_06");
    }
    /// <summary>
    /// Adds 70000 gold and 2 lucky, with the same overlay rule as the other Spend methods. For
    /// example, 10000 gold and 0 lucky become 80000 and 2.
    /// </summary>
    public void SpendSixRMB()
    {
        Debug.Log("---Spend Six RMB");
        PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") + 70000);
        SumNumGold.text = "" + PlayerPrefs.GetInt("SumNumGold");
        PlayerPrefs.SetInt("lucky", PlayerPrefs.GetInt("lucky") + 2);
        if (choujiangjuan.gameObject.activeSelf == true && (RewardBlack1.gameObject.activeSelf == true || Rewardblack2.gameObject.activeSelf == true))
        {
            choujiangjuan.text = "" + PlayerPrefs.GetInt("lucky");
            RewardBlack1.gameObject.SetActive(false);
            Rewardblack2.gameObject.SetActive(false);
        }
        else if (RewardBG.gameObject.activeSelf == false)
        {
            Black.gameObject.SetActive(false);
            SetActive(true);
        }
    }
    /// <summary>
    /// Closes the Black overlay without buying. It clears the skill flags so a later RMBGetSkill
    /// cannot grant an earlier choice.
    /// </summary>
    void Close1_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        Black.gameObject.SetActive(false);
        Skill1 = 0;
        Skill2 = 0;
        Skill3 = 0;
        SetActive(true);

    }

    /// <summary>
    /// Selects the low tank. It needs no unlock check, and is ignored once the main game has
    /// started, so the tank cannot change mid-run.
    /// </summary>
    void LowTank_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        if (!MainGameControll.IsMainGameStart)
        {
            tank.kindtank = KindTank.LowTank;
            // Calling TextControll before the tank fields are copied is harmless: TextControll
            // reads the levels straight from PlayerPrefs, not from tank.
            TextControll();
            tank.Shot = PlayerPrefs.GetInt("LowTankShot");
            tank.Guided = PlayerPrefs.GetInt("LowTankGuide");
            tank.Light = PlayerPrefs.GetInt("LowTankLight");
            
            Guided.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("导弹升级");
        }

    }
    /// <summary>
    /// Selects the middle tank if "MiddleTankIsClear" is 1; otherwise it opens the middle unlock
    /// panel and locks the screen. It is ignored after the main game starts.
    /// </summary>
    void MiddleTank_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        if (!MainGameControll.IsMainGameStart)
        {
            // Overwrites tank.IsClear with the middle tank's flag, so the field holds whichever
            // tank was checked last.
            tank.IsClear = PlayerPrefs.GetInt("MiddleTankIsClear");
            if (tank.IsClear == 1)
            {
                tank.kindtank = KindTank.MiddleTank;
                tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
                tank.Guided = PlayerPrefs.GetInt("MiddleTankGuide");
                tank.Light = PlayerPrefs.GetInt("MiddleTankLight");
                TextControll();
                Guided.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("导弹升级");

            }
            else if (tank.IsClear != 1)
            {
                // Locking the screen leaves only this panel's MiddleClear button or a click
                // outside, caught by Update, to close it.
                TankUpToMiddle.gameObject.SetActive(true);
                SetActive(false);
            }


        }
    }
    /// <summary>
    /// Same flow as MiddleTank_Click for the high tank. It uses the "HighTankIsClear" flag and the
    /// TankUpToHigh panel, and selects the high tank's second-stat sprite.
    /// </summary>
    void High_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        if (!MainGameControll.IsMainGameStart)
        {
            tank.IsClear = PlayerPrefs.GetInt("HighTankIsClear");
            if (tank.IsClear == 1)
            {
                tank.kindtank = KindTank.HighTank;
                tank.Shot = PlayerPrefs.GetInt("HighTankShot");
                tank.Guided = PlayerPrefs.GetInt("HighTankGuide");
                tank.Light = PlayerPrefs.GetInt("HighTankLight");
                Guided.GetComponentInChildren<tk2dSlicedSprite>().SetSprite("磁暴升级");
                TextControll();
                
            }


            else if (tank.IsClear != 1)
            {
                TankUpToHigh.gameObject.SetActive(true);
                SetActive(false);
            }

        }

    }
    /// <summary>
    /// Closes the max-level panel opened by the stat clicks or the Level methods, and unlocks the
    /// screen.
    /// </summary>
    void ManJiSure_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        Manji.gameObject.SetActive(false);
        SetActive(true);
    }
    /// <summary>
    /// Locks or unlocks the screen's interactive elements as a group. Every overlay opener passes
    /// false and every closer passes true, so the two calls must stay paired or the screen is left
    /// stuck.
    /// </summary>
    void SetActive(bool active)
    {
        StartButton.enabled = active;
        // This deactivates the StartButton's whole GameObject, not only the collider, so the
        // button disappears while the screen is locked.
        StartButton.GetComponent<BoxCollider>().gameObject.SetActive(active);
        Guided.enabled = active;
        Light.enabled = active;
        Shot.enabled = active;
        GetCold.enabled = active;
        // Only the tk2dUIItem components of the tank selectors are toggled; their colliders stay
        // on.
        Level1Tank.GetComponent<tk2dUIItem>().enabled = active;
        Level2Tank.GetComponent<tk2dUIItem>().enabled = active;
        Level3Tank.GetComponent<tk2dUIItem>().enabled = active;
        skill1.enabled = active;
        // Both the item and its collider are switched, so a disabled skill button neither handles
        // nor receives the click.
        skill1.GetComponent<BoxCollider>().enabled = active;
        skill2.enabled = active;
        skill2.GetComponent<BoxCollider>().enabled = active;
        skill3.enabled = active;
        skill3.GetComponent<BoxCollider>().enabled = active;
        Reward.enabled = active;
        Reward.GetComponent<BoxCollider>().enabled = active;

        // The three stat buttons get their colliders toggled here, after their items were toggled
        // above.
        Shot.GetComponent<BoxCollider>().enabled = active;
        Guided.GetComponent<BoxCollider>().enabled = active;
        Light.GetComponent<BoxCollider>().enabled = active;

    }
    /// <summary>
    /// Shows the sprite for the selected tank, then writes one per-tier number for each stat,
    /// reading the levels straight from PlayerPrefs. At the top tier it swaps the text for the Max
    /// sprite. It must run after any level change to keep the labels in step.
    /// </summary>
    void TextControll()
    {
        if (tank.kindtank == KindTank.LowTank)
        {
            LowTank.gameObject.SetActive(true);
            MiddleTank.gameObject.SetActive(false);
            HighTank.gameObject.SetActive(false);
            // Shot levels are only ever 2, 3, 5 or 7. Any other stored value, such as 0 from a
            // missing key, matches no branch and leaves the text and Max sprite as they were.
            if (PlayerPrefs.GetInt("LowTankShot") == 2)
            {
                // ShotMaxControll runs first so a Max sprite left from another tank is hidden
                // again when a lower tier is shown.
                ShotMaxControll();
                ShotText.text = "" + 1350;
            }
            else if (PlayerPrefs.GetInt("LowTankShot") == 3)
            {
                ShotMaxControll();
                ShotText.text = "" + 1700;
            }
            else if (PlayerPrefs.GetInt("LowTankShot") == 5)
            {
                ShotMaxControll();
                ShotText.text = "" + 2500;
            }
            else if (PlayerPrefs.GetInt("LowTankShot") == 7)
            {
                // Top tier: the number is hidden and the Max sprite shown instead, which is the
                // opposite of what ShotMaxControll does.
                ShotText.gameObject.SetActive(false);
                ShotMax.gameObject.SetActive(true);

            }
            // Guide levels run 0 to 3, with 3 the top. These numbers are separate literals from
            // the gold costs charged in GuideUpLevel.
            if (PlayerPrefs.GetInt("LowTankGuide") == 0)
            {
                GuideMaxControll();
                GuideText.text = "" + 1500;
            }
            else if (PlayerPrefs.GetInt("LowTankGuide") == 1)
            {
                GuideMaxControll();
                GuideText.text = "" + 2400;
            }
            else if (PlayerPrefs.GetInt("LowTankGuide") == 2)
            {
                GuideMaxControll();
                GuideText.text = "" + 3000;
            }
            else if (PlayerPrefs.GetInt("LowTankGuide") == 3)
            {
                GuideText.gameObject.SetActive(false);
                GuideMax.gameObject.SetActive(true);

            }
            // Light levels also run 0 to 3. At level 1 the low tank shows 3000.
            if (PlayerPrefs.GetInt("LowTankLight") == 0)
            {
                LightMaxControll();
                LightText.text = "" + 2000;
            }
            else if (PlayerPrefs.GetInt("LowTankLight") == 1)
            {
                LightMaxControll();
                LightText.text = "" + 3000;
            }
            else if (PlayerPrefs.GetInt("LowTankLight") == 2)
            {
                LightMaxControll();
                LightText.text = "" + 4000;
            }
            else if (PlayerPrefs.GetInt("LowTankLight") == 3)
            {
                LightText.gameObject.SetActive(false);
                LightMax.gameObject.SetActive(true);

            }
        }
        // Each kind block is a separate if, not an else-if, but kindtank has one value, so exactly
        // one block runs.
        if (tank.kindtank == KindTank.MiddleTank)
        {
            LowTank.gameObject.SetActive(false);
            MiddleTank.gameObject.SetActive(true);
            HighTank.gameObject.SetActive(false);
            // The middle tank's shot numbers: 1500, 1850 and 2800 for tiers 2, 3 and 5.
            if (PlayerPrefs.GetInt("MiddleTankShot") == 2)
            {
                ShotMaxControll();
                ShotText.text = "" + 1500;
            }
            else if (PlayerPrefs.GetInt("MiddleTankShot") == 3)
            {
                ShotMaxControll();
                ShotText.text = "" + 1850;
            }
            else if (PlayerPrefs.GetInt("MiddleTankShot") == 5)
            {
                ShotMaxControll();
                ShotText.text = "" + 2800;
            }
            else if (PlayerPrefs.GetInt("MiddleTankShot") == 7)
            {
                ShotText.gameObject.SetActive(false);
                ShotMax.gameObject.SetActive(true);

            }
            if (PlayerPrefs.GetInt("MiddleTankGuide") == 0)
            {
                GuideMaxControll();
                GuideText.text = "" + 1700;
            }
            else if (PlayerPrefs.GetInt("MiddleTankGuide") == 1)
            {
                GuideMaxControll();
                GuideText.text = "" + 2500;
            }
            else if (PlayerPrefs.GetInt("MiddleTankGuide") == 2)
            {
                GuideMaxControll();
                GuideText.text = "" + 4800;
            }
            else if (PlayerPrefs.GetInt("MiddleTankGuide") == 3)
            {
                GuideText.gameObject.SetActive(false);
                GuideMax.gameObject.SetActive(true);

            }
            if (PlayerPrefs.GetInt("MiddleTankLight") == 0)
            {
                LightMaxControll();
                LightText.text = "" + 2900;
            }
            else if (PlayerPrefs.GetInt("MiddleTankLight") == 1)
            {
                LightMaxControll();
                LightText.text = "" + 3000;
            }
            else if (PlayerPrefs.GetInt("MiddleTankLight") == 2)
            {
                LightMaxControll();
                LightText.text = "" + 6400;
            }
            else if (PlayerPrefs.GetInt("MiddleTankLight") == 3)
            {
                LightText.gameObject.SetActive(false);
                LightMax.gameObject.SetActive(true);

            }
        }
        // The high tank block mirrors the other two with its own numbers and the same top tiers of
        // 7, 3 and 3.
        if (tank.kindtank == KindTank.HighTank)
        {
            LowTank.gameObject.SetActive(false);
            MiddleTank.gameObject.SetActive(false);
            HighTank.gameObject.SetActive(true);
            if (PlayerPrefs.GetInt("HighTankShot") == 2)
            {
                ShotMaxControll();
                ShotText.text = "" + 1800;
            }
            else if (PlayerPrefs.GetInt("HighTankShot") == 3)
            {
                ShotMaxControll();
                ShotText.text = "" + 3000;
            }
            else if (PlayerPrefs.GetInt("HighTankShot") == 5)
            {
                ShotMaxControll();
                ShotText.text = "" + 4000;
            }
            else if (PlayerPrefs.GetInt("HighTankShot") == 7)
            {
                ShotText.gameObject.SetActive(false);
                ShotMax.gameObject.SetActive(true);

            }
            if (PlayerPrefs.GetInt("HighTankGuide") == 0)
            {
                GuideMaxControll();
                GuideText.text = "" + 2000;
            }
            else if (PlayerPrefs.GetInt("HighTankGuide") == 1)
            {
                GuideMaxControll();
                GuideText.text = "" + 3650;
            }
            else if (PlayerPrefs.GetInt("HighTankGuide") == 2)
            {
                GuideMaxControll();
                GuideText.text = "" + 6100;
            }
            else if (PlayerPrefs.GetInt("HighTankGuide") == 3)
            {
                GuideText.gameObject.SetActive(false);
                GuideMax.gameObject.SetActive(true);

            }
            if (PlayerPrefs.GetInt("HighTankLight") == 0)
            {
                LightMaxControll();
                LightText.text = "" + 3000;
            }
            else if (PlayerPrefs.GetInt("HighTankLight") == 1)
            {
                LightMaxControll();
                LightText.text = "" + 4750;
            }
            else if (PlayerPrefs.GetInt("HighTankLight") == 2)
            {
                LightMaxControll();
                LightText.text = "" + 6500;
            }
            else if (PlayerPrefs.GetInt("HighTankLight") == 3)
            {
                LightText.gameObject.SetActive(false);
                LightMax.gameObject.SetActive(true);

            }
        }
        // Zeroed at the end of every call, whatever the tank kind.
        TankShowControll.i = 0;
    }
    /// <summary>
    /// Restores the numeric label for a non-top tier by showing the text and hiding the Max sprite.
    /// </summary>
    void ShotMaxControll()
    {
        ShotText.gameObject.SetActive(true);
        ShotMax.gameObject.SetActive(false);
    }
    void GuideMaxControll()
    {
        GuideText.gameObject.SetActive(true);
        GuideMax.gameObject.SetActive(false);
    }
    void LightMaxControll()
    {
        LightText.gameObject.SetActive(true);
        LightMax.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlocking the high tank always goes through a purchase request; there is no gold option
    /// here. HighTankClear applies the unlock.
    /// </summary>
    void Clear_Click()
    {
        Debug.Log("HighTankClear");
        EasySDK.CallPurchases("PAYCODE_02");

    }
    /// <summary>
    /// Sets the high tank's unlock flag, closes its panel and unlocks the screen. It does not
    /// select the tank, so the player must press the high tank again.
    /// </summary>
    public void HighTankClear()
    {
        Debug.Log("HightTabkClear");
        PlayerPrefs.SetInt("HighTankIsClear", 1);
        TankUpToHigh.gameObject.SetActive(false);
        SetActive(true);
    }
    /// <summary>
    /// Unlocks the middle tank with 40000 gold when enough is held, otherwise sends the middle
    /// unlock pay code. For example, 50000 gold leaves 10000 and sets the flag.
    /// </summary>
    void MiddleClear_Click()
    {
        if (PlayerPrefs.GetInt("SumNumGold") >= 40000)
        {
            PlayerPrefs.SetInt("MiddleTankIsClear", 1);
            TankUpToMiddle.gameObject.SetActive(false);
            // The flag is written before the gold is deducted. Both writes happen in the same
            // call, so no path leaves one without the other.
            PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 40000);
            SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
            SetActive(true);
        }
        else
        {
            Debug.Log("MiddletankClear");
            EasySDK.CallPurchases("PAYCODE_12");

        }


    }
    /// <summary>
    /// Paid counterpart of the gold path in MiddleClear_Click: it sets the flag and closes the
    /// panel without touching gold.
    /// </summary>
    public void MiddleTankClear()
    {
        Debug.Log("MiddletankClear");
        PlayerPrefs.SetInt("MiddleTankIsClear", 1);
        TankUpToMiddle.gameObject.SetActive(false);
        SetActive(true);
    }
    /// <summary>
    /// Opens the reward view and locks the screen. Back_Click is the only handler here that closes
    /// it.
    /// </summary>
    void Reward_Click()
    {

        RewardBG.gameObject.SetActive(true);
        Back.gameObject.SetActive(true);
        SetActive(false);
    }
    /// <summary>
    /// Closes the reward view only when it is open and none of its inner overlays is showing, so a
    /// click on Back during those overlays does nothing.
    /// </summary>
    void Back_Click()
    {
        if (BlackAward.gameObject.activeSelf == false && Black1.gameObject.activeSelf == false && Black2.gameObject.activeSelf == false && RewardBG.gameObject.activeSelf == true)
        {
            RewardBG.gameObject.SetActive(false);
            Back.gameObject.SetActive(false);
            // The skill counts and gold are reread from PlayerPrefs so the labels reflect anything
            // written while the reward view was open.
            NumSkill1.text = "" + PlayerPrefs.GetInt("Skill1");
            NumSkill2.text = "" + PlayerPrefs.GetInt("Skill2");
            NumSkill3.text = "" + PlayerPrefs.GetInt("Skill3");
            SumNumGold.text = "" + PlayerPrefs.GetInt("SumNumGold");
            SetActive(true);
        }


    }
    /// <summary>
    /// Tests whether a point lies strictly inside a box 2 units wide and 1 unit tall, centred on
    /// center. z is ignored.
    /// </summary>
    private bool IsIn(Vector3 center, Vector3 point)
    {

        // Example: center (2, 0). The point (2.8, 0.3) gives dx 0.8 < 1 and dy 0.3 < 0.5, so it is
        // inside; (3.1, 0) gives dx 1.1, so it is outside.
        if (Mathf.Abs(point.y - center.y) < 0.5 && Mathf.Abs(point.x - center.x) < 1)
            return true;


        return false;
    }
    // Update is called once per frame
    void Update()
    {
        // Dismisses an unlock panel by clicking away. This runs every frame but only acts while
        // one of the two panels is visible.
        if (TankUpToHigh.gameObject.activeSelf == true || TankUpToMiddle.gameObject.activeSelf == true)
        {
            if (Input.GetMouseButtonUp(0))
            {
                // Both unlock buttons are tested because either panel may be up. A left release
                // outside both boxes hides both panels and unlocks the screen; a release on a
                // button leaves the panels to that button's handler.
                if (!IsIn(Clear.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition)) &&
                    !IsIn(MiddleClear.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition)))
                {
                    TankUpToHigh.gameObject.SetActive(false);
                    TankUpToMiddle.gameObject.SetActive(false);
                    SetActive(true);
                }
            }
        }


    }
    /// <summary>
    /// Tries to raise the selected tank's light stat by one tier with gold. If the player can
    /// afford it, it writes the new level, mirrors it into tank, deducts the cost and plays the
    /// upgrade sound; if not, LightLevel opens the paid offer. TextControll then refreshes the
    /// labels.
    /// </summary>
    void LightUpLevel()
    {
        if (tank.kindtank == KindTank.LowTank)
        {
            if (PlayerPrefs.GetInt("LowTankLight") == 0)
            {


                // Low tank tier costs are 68000, 85500 and 204000. For example, at level 0 with
                // 70000 gold, the level becomes 1 and 2000 gold is left.
                if (PlayerPrefs.GetInt("SumNumGold") >= 68000)
                {
                    PlayerPrefs.SetInt("LowTankLight", 1);
                    // Reread from PlayerPrefs right after the write, so the mirror field always
                    // equals the stored level.
                    tank.Light = PlayerPrefs.GetInt("LowTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 68000);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    // Not enough gold: LightLevel shows the cost and the paid option, and locks
                    // the screen.
                    LightLevel();
                }
            }

            else if (PlayerPrefs.GetInt("LowTankLight") == 1)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 85500)
                {
                    PlayerPrefs.SetInt("LowTankLight", 2);
                    tank.Light = PlayerPrefs.GetInt("LowTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 85500);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    LightLevel();
                }
            }
            else if (PlayerPrefs.GetInt("LowTankLight") == 2)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 204000)
                {
                    PlayerPrefs.SetInt("LowTankLight", 3);
                    tank.Light = PlayerPrefs.GetInt("LowTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 204000);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    LightLevel();
                }
            }
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankLight") == 0)
            {


                // Middle tank costs are 95200, 119700 and 285600.
                if (PlayerPrefs.GetInt("SumNumGold") >= 95200)
                {
                    PlayerPrefs.SetInt("MiddleTankLight", 1);
                    tank.Light = PlayerPrefs.GetInt("MiddleTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 95200);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    LightLevel();
                }
            }

            else if (PlayerPrefs.GetInt("MiddleTankLight") == 1)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 119700)
                {
                    PlayerPrefs.SetInt("MiddleTankLight", 2);
                    tank.Light = PlayerPrefs.GetInt("MiddleTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 119700);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    LightLevel();
                }
            }
            else if (PlayerPrefs.GetInt("MiddleTankLight") == 2)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 285600)
                {
                    PlayerPrefs.SetInt("MiddleTankLight", 3);
                    tank.Light = PlayerPrefs.GetInt("MiddleTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 285600);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    LightLevel();
                }
            }
        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            if (PlayerPrefs.GetInt("HighTankLight") == 0)
            {


                // High tank costs are 133280, 150780 and 399840.
                if (PlayerPrefs.GetInt("SumNumGold") >= 133280)
                {
                    PlayerPrefs.SetInt("HighTankLight", 1);
                    tank.Light = PlayerPrefs.GetInt("HighTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 133280);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    LightLevel();
                }
            }

            else if (PlayerPrefs.GetInt("HighTankLight") == 1)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 150780)
                {
                    PlayerPrefs.SetInt("HighTankLight", 2);
                    tank.Light = PlayerPrefs.GetInt("HighTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 150780);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    LightLevel();
                }
            }
            else if (PlayerPrefs.GetInt("HighTankLight") == 2)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 399840)
                {
                    PlayerPrefs.SetInt("HighTankLight", 3);
                    tank.Light = PlayerPrefs.GetInt("HighTankLight");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 399840);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    LightLevel();
                }
            }
        }

        // Runs on both outcomes, so the labels follow the stored level whether or not the upgrade
        // went through.
        TextControll();

    }
    /// <summary>
    /// Gold upgrade for the guide stat, with the same flow as LightUpLevel. Low tank tiers cost
    /// 26000, 33500 and 93000; middle 36400, 46900 and 130200; high 50960, 61460 and 182280.
    /// </summary>
    void GuideUpLevel()
    {
        if (tank.kindtank == KindTank.LowTank)
        {
            if (PlayerPrefs.GetInt("LowTankGuide") == 0)
            {


                // For example, at level 0 with 30000 gold, the level becomes 1 and 4000 gold is
                // left. With 20000, GuideLevel opens the offer instead.
                if (PlayerPrefs.GetInt("SumNumGold") >= 26000)
                {
                    PlayerPrefs.SetInt("LowTankGuide", 1);
                    tank.Guided = PlayerPrefs.GetInt("LowTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 26000);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }

            else if (PlayerPrefs.GetInt("LowTankGuide") == 1)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 33500)
                {
                    PlayerPrefs.SetInt("LowTankGuide", 2);
                    tank.Guided = PlayerPrefs.GetInt("LowTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 33500);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }
            else if (PlayerPrefs.GetInt("LowTankGuide") == 2)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 93000)
                {
                    PlayerPrefs.SetInt("LowTankGuide", 3);
                    tank.Guided = PlayerPrefs.GetInt("LowTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 93000);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankGuide") == 0)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 36400)
                {
                    PlayerPrefs.SetInt("MiddleTankGuide", 1);
                    tank.Guided = PlayerPrefs.GetInt("MiddleTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 36400);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }

            else if (PlayerPrefs.GetInt("MiddleTankGuide") == 1)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 46900)
                {
                    PlayerPrefs.SetInt("MiddleTankGuide", 2);
                    tank.Guided = PlayerPrefs.GetInt("MiddleTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 46900);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }
            else if (PlayerPrefs.GetInt("MiddleTankGuide") == 2)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 130200)
                {
                    PlayerPrefs.SetInt("MiddleTankGuide", 3);
                    tank.Guided = PlayerPrefs.GetInt("MiddleTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 130200);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }
        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            if (PlayerPrefs.GetInt("HighTankGuide") == 0)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 50960)
                {
                    PlayerPrefs.SetInt("HighTankGuide", 1);
                    tank.Guided = PlayerPrefs.GetInt("HighTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 50960);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }

            else if (PlayerPrefs.GetInt("HighTankGuide") == 1)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 61460)
                {
                    PlayerPrefs.SetInt("HighTankGuide", 2);
                    tank.Guided = PlayerPrefs.GetInt("HighTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 61460);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }
            else if (PlayerPrefs.GetInt("HighTankGuide") == 2)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 182280)
                {
                    PlayerPrefs.SetInt("HighTankGuide", 3);
                    tank.Guided = PlayerPrefs.GetInt("HighTankGuide");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 182280);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    GuideLevel();
                }
            }
        }
        // Refreshes the labels on both outcomes.
        TextControll();
    }
    /// <summary>
    /// Gold upgrade for the shot stat, stepping the level 2 to 3, 3 to 5 and 5 to 7. A stored level
    /// outside 2, 3 and 5 matches no branch, so nothing is charged or opened and only TextControll
    /// runs.
    /// </summary>
    void ShotUpLevel()
    {

        if (tank.kindtank == KindTank.LowTank)
        {
            if (PlayerPrefs.GetInt("LowTankShot") == 2)
            {


                // Low tank costs are 4000, 7000 and 46500. For example, at level 3 with 10000
                // gold, the level becomes 5 and 3000 gold is left.
                if (PlayerPrefs.GetInt("SumNumGold") >= 4000)
                {
                    PlayerPrefs.SetInt("LowTankShot", 3);
                    tank.Shot = PlayerPrefs.GetInt("LowTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 4000);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }

            else if (PlayerPrefs.GetInt("LowTankShot") == 3)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 7000)
                {
                    PlayerPrefs.SetInt("LowTankShot", 5);
                    tank.Shot = PlayerPrefs.GetInt("LowTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 7000);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }
            else if (PlayerPrefs.GetInt("LowTankShot") == 5)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 46500)
                {
                    PlayerPrefs.SetInt("LowTankShot", 7);
                    tank.Shot = PlayerPrefs.GetInt("LowTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 46500);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankShot") == 2)
            {


                // Middle tank costs are 5600, 13300 and 65100.
                if (PlayerPrefs.GetInt("SumNumGold") >= 5600)
                {
                    PlayerPrefs.SetInt("MiddleTankShot", 3);
                    tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 5600);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }

            else if (PlayerPrefs.GetInt("MiddleTankShot") == 3)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 13300)
                {
                    PlayerPrefs.SetInt("MiddleTankShot", 5);
                    tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 13300);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }
            else if (PlayerPrefs.GetInt("MiddleTankShot") == 5)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 65100)
                {
                    PlayerPrefs.SetInt("MiddleTankShot", 7);
                    tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 65100);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }
        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            if (PlayerPrefs.GetInt("HighTankShot") == 2)
            {


                // High tank costs are 8000, 21200 and 91140.
                if (PlayerPrefs.GetInt("SumNumGold") >= 8000)
                {
                    PlayerPrefs.SetInt("HighTankShot", 3);
                    tank.Shot = PlayerPrefs.GetInt("HighTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 8000);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }

            else if (PlayerPrefs.GetInt("HighTankShot") == 3)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 21200)
                {
                    PlayerPrefs.SetInt("HighTankShot", 5);
                    tank.Shot = PlayerPrefs.GetInt("HighTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 21200);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }
            else if (PlayerPrefs.GetInt("HighTankShot") == 5)
            {


                if (PlayerPrefs.GetInt("SumNumGold") >= 91140)
                {
                    PlayerPrefs.SetInt("HighTankShot", 7);
                    tank.Shot = PlayerPrefs.GetInt("HighTankShot");
                    PlayerPrefs.SetInt("SumNumGold", PlayerPrefs.GetInt("SumNumGold") - 91140);
                    SumNumGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();
                    EffectMusicController.Instance.Play(up);
                }

                else
                {
                    ShotLevel();
                }
            }
        }

        // Refreshes the labels on both outcomes.
        TextControll();
    }
    /// <summary>
    /// Opens the paid shot upgrade offer when gold is short, filling PromoteGold with the same cost
    /// ShotUpLevel checks, and yuan with a per-tier number. At the stored top tier it shows the max
    /// panel instead.
    /// </summary>
    void ShotLevel()
    {

        // Uses the mirror field to decide whether to open PromoteBG, and locks the screen when it
        // does.
        if (tank.Shot != 7)
        {

            PromoteBG.gameObject.SetActive(true);
            Up.gameObject.SetActive(false);
            GetSkill.gameObject.SetActive(false);
            WeponSystemUP.gameObject.SetActive(true);
            SetActive(false);
        }
        // For example, the low tank at level 5 shows 46500 in PromoteGold and 10 in yuan.
        if (tank.kindtank == KindTank.LowTank)
        {
            if (PlayerPrefs.GetInt("LowTankShot") == 2)
            {
                PromoteGold.text = "" + 4000;
                yuan.text = "" + 6;
            }
            else if (PlayerPrefs.GetInt("LowTankShot") == 3)
            {
                PromoteGold.text = "" + 7000;
                yuan.text = "" + 6;
            }
            else if (PlayerPrefs.GetInt("LowTankShot") == 5)
            {
                PromoteGold.text = "" + 46500;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("LowTankShot") == 7)
            {
                // At level 7 the max panel is raised as well. Since ShotUpLevel only calls this
                // below level 7, this branch is reached only when tank.Shot and the stored key
                // differ.
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankShot") == 2)
            {
                PromoteGold.text = "" + 5600;
                yuan.text = "" + 6;
            }
            else if (PlayerPrefs.GetInt("MiddleTankShot") == 3)
            {
                PromoteGold.text = "" + 13300;
                yuan.text = "" + 8;
            }
            else if (PlayerPrefs.GetInt("MiddleTankShot") == 5)
            {
                PromoteGold.text = "" + 65100;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("MiddleTankShot") == 7)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            if (PlayerPrefs.GetInt("HighTankShot") == 2)
            {
                PromoteGold.text = "" + 8000;
                yuan.text = "" + 6;
            }
            else if (PlayerPrefs.GetInt("HighTankShot") == 3)
            {
                PromoteGold.text = "" + 21200;
                yuan.text = "" + 8;
            }
            else if (PlayerPrefs.GetInt("HighTankShot") == 5)
            {
                PromoteGold.text = "" + 91140;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("HighTankShot") == 7)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }

    }
    /// <summary>
    /// Guide counterpart of ShotLevel. It opens the offer below tier 3 and writes the gold cost and
    /// yuan for the current tier.
    /// </summary>
    void GuideLevel()
    {

        if (tank.Guided != 3)
        {
            PromoteBG.gameObject.SetActive(true);
            Up.gameObject.SetActive(false);
            GetSkill.gameObject.SetActive(false);
            WeponSystemUP.gameObject.SetActive(true);
            SetActive(false);
        }

        // For the low tank, the final branch checks the mirror field tank.Guided rather than the
        // stored key; the middle and high branches check the key.
        if (tank.kindtank == KindTank.LowTank)
        {
            if (PlayerPrefs.GetInt("LowTankGuide") == 0)
            {
                PromoteGold.text = "" + 26000;
                yuan.text = "" + 6;
            }
            else if (PlayerPrefs.GetInt("LowTankGuide") == 1)
            {
                PromoteGold.text = "" + 33500;
                yuan.text = "" + 8;
            }
            else if (PlayerPrefs.GetInt("LowTankGuide") == 2)
            {
                PromoteGold.text = "" + 93000;
                yuan.text = "" + 10;
            }
            else if (tank.Guided == 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankGuide") == 0)
            {
                PromoteGold.text = "" + 36400;
                yuan.text = "" + 6;
            }
            else if (PlayerPrefs.GetInt("MiddleTankGuide") == 1)
            {
                PromoteGold.text = "" + 46900;
                yuan.text = "" + 8;
            }
            else if (PlayerPrefs.GetInt("MiddleTankGuide") == 2)
            {
                PromoteGold.text = "" + 130200;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("MiddleTankGuide") == 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            // The high tank's guide offers show 50960, 61460 and 182280 gold, with yuan of 8, 10
            // and 10.
            if (PlayerPrefs.GetInt("HighTankGuide") == 0)
            {
                PromoteGold.text = "" + 50960;
                yuan.text = "" + 8;
            }
            else if (PlayerPrefs.GetInt("HighTankGuide") == 1)
            {
                PromoteGold.text = "" + 61460;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("HighTankGuide") == 2)
            {
                PromoteGold.text = "" + 182280;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("HighTankGuide") == 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }
    }

    /// <summary>
    /// Light counterpart of ShotLevel. It opens the offer below tier 3 and writes the gold cost and
    /// yuan per tier.
    /// </summary>
    void LightLevel()
    {
        if (tank.Light != 3)
        {
            PromoteBG.gameObject.SetActive(true);
            Up.gameObject.SetActive(false);
            GetSkill.gameObject.SetActive(false);
            WeponSystemUP.gameObject.SetActive(true);
            SetActive(false);
        }
        if (tank.kindtank == KindTank.LowTank)
        {
            // For example, the low tank at level 1 shows 85500 and 10.
            if (PlayerPrefs.GetInt("LowTankLight") == 0)
            {
                PromoteGold.text = "" + 68000;
                yuan.text = "" + 8;
            }
            else if (PlayerPrefs.GetInt("LowTankLight") == 1)
            {
                PromoteGold.text = "" + 85500;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("LowTankLight") == 2)
            {
                PromoteGold.text = "" + 204000;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("LowTankLight") == 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }
        else if (tank.kindtank == KindTank.MiddleTank)
        {
            if (PlayerPrefs.GetInt("MiddleTankLight") == 0)
            {
                PromoteGold.text = "" + 95200;
                yuan.text = "" + 8;
            }
            else if (PlayerPrefs.GetInt("MiddleTankLight") == 1)
            {
                PromoteGold.text = "" + 119700;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("MiddleTankLight") == 2)
            {
                PromoteGold.text = "" + 285600;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("MiddleTankLight") == 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }
        else if (tank.kindtank == KindTank.HighTank)
        {
            if (PlayerPrefs.GetInt("HighTankLight") == 0)
            {
                PromoteGold.text = "" + 133280;
                yuan.text = "" + 8;
            }
            else if (PlayerPrefs.GetInt("HighTankLight") == 1)
            {
                PromoteGold.text = "" + 150780;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("HighTankLight") == 2)
            {
                PromoteGold.text = "" + 399840;
                yuan.text = "" + 10;
            }
            else if (PlayerPrefs.GetInt("HighTankLight") == 3)
            {
                Manji.gameObject.SetActive(true);
                SetActive(false);
            }
        }
    }
    /// <summary>
    /// Sends the pay code for the pending paid upgrade, chosen by stat (RMBLevelUpSign), selected
    /// tank and current stored tier. At the top tier, or with no stat pending, no request is sent.
    /// UPLevel applies the result.
    /// </summary>
    void RMBLevelUp()
    {
        // RMBLevelUpSign is set by the last stat button pressed, so this follows that stat even if
        // the offer panel was opened for it earlier.
        if (RMBLevelUpSign == 1)
        {
            if (tank.kindtank == KindTank.LowTank)
            {
                if (PlayerPrefs.GetInt("LowTankShot") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_09");
                }
                else if (PlayerPrefs.GetInt("LowTankShot") == 3)
                {
                    EasySDK.CallPurchases("PAYCODE_09");
                }
                else if (PlayerPrefs.GetInt("LowTankShot") == 5)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }
            else if (tank.kindtank == KindTank.MiddleTank)
            {
                if (PlayerPrefs.GetInt("MiddleTankShot") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_09");
                }
                else if (PlayerPrefs.GetInt("MiddleTankShot") == 3)
                {
                    EasySDK.CallPurchases("PAYCODE_10");
                }
                else if (PlayerPrefs.GetInt("MiddleTankShot") == 5)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }
            else if (tank.kindtank == KindTank.HighTank)
            {
                if (PlayerPrefs.GetInt("HighTankShot") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_09");
                }
                else if (PlayerPrefs.GetInt("HighTankShot") == 3)
                {
                    EasySDK.CallPurchases("PAYCODE_10");
                }
                else if (PlayerPrefs.GetInt("HighTankShot") == 5)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }

        }
        else if (RMBLevelUpSign == 2)
        {
            if (tank.kindtank == KindTank.LowTank)
            {
                if (PlayerPrefs.GetInt("LowTankGuide") == 0)
                {
                    EasySDK.CallPurchases("PAYCODE_09");
                }
                else if (PlayerPrefs.GetInt("LowTankGuide") == 1)
                {
                    EasySDK.CallPurchases("PAYCODE_10");
                }
                else if (PlayerPrefs.GetInt("LowTankGuide") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }
            else if (tank.kindtank == KindTank.MiddleTank)
            {
                if (PlayerPrefs.GetInt("MiddleTankGuide") == 0)
                {
                    EasySDK.CallPurchases("PAYCODE_09");
                }
                else if (PlayerPrefs.GetInt("MiddleTankGuide") == 1)
                {
                    EasySDK.CallPurchases("PAYCODE_10");
                }
                else if (PlayerPrefs.GetInt("MiddleTankGuide") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }
            else if (tank.kindtank == KindTank.HighTank)
            {
                if (PlayerPrefs.GetInt("HighTankGuide") == 0)
                {
                    EasySDK.CallPurchases("PAYCODE_10");
                }
                else if (PlayerPrefs.GetInt("HighTankGuide") == 1)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
                else if (PlayerPrefs.GetInt("HighTankGuide") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }
        }
        else if (RMBLevelUpSign == 3)
        {
            if (tank.kindtank == KindTank.LowTank)
            {
                if (PlayerPrefs.GetInt("LowTankLight") == 0)
                {
                    EasySDK.CallPurchases("PAYCODE_10");
                }
                else if (PlayerPrefs.GetInt("LowTankLight") == 1)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
                else if (PlayerPrefs.GetInt("LowTankLight") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }
            else if (tank.kindtank == KindTank.MiddleTank)
            {
                if (PlayerPrefs.GetInt("MiddleTankLight") == 0)
                {
                    EasySDK.CallPurchases("PAYCODE_10");
                }
                else if (PlayerPrefs.GetInt("MiddleTankLight") == 1)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
                else if (PlayerPrefs.GetInt("MiddleTankLight") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }
            else if (tank.kindtank == KindTank.HighTank)
            {
                if (PlayerPrefs.GetInt("HighTankLight") == 0)
                {
                    EasySDK.CallPurchases("PAYCODE_10");
                }
                else if (PlayerPrefs.GetInt("HighTankLight") == 1)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
                else if (PlayerPrefs.GetInt("HighTankLight") == 2)
                {
                    EasySDK.CallPurchases("PAYCODE_11");
                }
            }
        }
    }

    /// <summary>
    /// Applies a paid upgrade: it raises the pending stat of the selected tank by one tier without
    /// charging gold, then closes PromoteBG, refreshes the labels and unlocks the screen.
    /// </summary>
    public void UPLevel()
    {
        // Reads the stored level again at call time, so it advances from whatever tier is saved
        // now. For example, a stored shot level of 3 becomes 5.
        if (RMBLevelUpSign == 1)
        {
            if (tank.kindtank == KindTank.LowTank)
            {
                if (PlayerPrefs.GetInt("LowTankShot") == 2)
                {

                    // Shot keeps its 2, 3, 5, 7 stepping here too, matching ShotUpLevel.
                    PlayerPrefs.SetInt("LowTankShot", 3);
                    tank.Shot = PlayerPrefs.GetInt("LowTankShot");
                }
                else if (PlayerPrefs.GetInt("LowTankShot") == 3)
                {

                    PlayerPrefs.SetInt("LowTankShot", 5);
                    tank.Shot = PlayerPrefs.GetInt("LowTankShot");
                }
                else if (PlayerPrefs.GetInt("LowTankShot") == 5)
                {

                    PlayerPrefs.SetInt("LowTankShot", 7);
                    tank.Shot = PlayerPrefs.GetInt("LowTankShot");
                }
            }
            else if (tank.kindtank == KindTank.MiddleTank)
            {
                if (PlayerPrefs.GetInt("MiddleTankShot") == 2)
                {
                    PlayerPrefs.SetInt("MiddleTankShot", 3);
                    tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
                }
                else if (PlayerPrefs.GetInt("MiddleTankShot") == 3)
                {
                    PlayerPrefs.SetInt("MiddleTankShot", 5);
                    tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
                }
                else if (PlayerPrefs.GetInt("MiddleTankShot") == 5)
                {
                    PlayerPrefs.SetInt("MiddleTankShot", 7);
                    tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
                }
            }
            else if (tank.kindtank == KindTank.HighTank)
            {
                if (PlayerPrefs.GetInt("HighTankShot") == 2)
                {
                    
                    PlayerPrefs.SetInt("HighTankShot", 3);
                    tank.Shot = PlayerPrefs.GetInt("HighTankShot");
                    Debug.Log("----付费6元----");
                }
                else if (PlayerPrefs.GetInt("HighTankShot") == 3)
                {
                  
                    PlayerPrefs.SetInt("HighTankShot", 5);
                    tank.Shot = PlayerPrefs.GetInt("HighTankShot");
                    Debug.Log("----付费8元----");
                }
                else if (PlayerPrefs.GetInt("HighTankShot") == 5)
                {
                  
                    PlayerPrefs.SetInt("HighTankShot", 7);
                    tank.Shot = PlayerPrefs.GetInt("HighTankShot");
                    Debug.Log("----Spend 10 RMB----");
                }
            }

        }
        else if (RMBLevelUpSign == 2)
        {
            if (tank.kindtank == KindTank.LowTank)
            {
                if (PlayerPrefs.GetInt("LowTankGuide") == 0)
                {
                    
                    // Guide and light step 0, 1, 2, 3, the same as the gold path.
                    PlayerPrefs.SetInt("LowTankGuide", 1);
                    tank.Guided = PlayerPrefs.GetInt("LowTankGuide");
                    Debug.Log("----付费6元----");
                }
                else if (PlayerPrefs.GetInt("LowTankGuide") == 1)
                {
                   
                    PlayerPrefs.SetInt("LowTankGuide", 2);
                    tank.Guided = PlayerPrefs.GetInt("LowTankGuide");
                    Debug.Log("----付费8元----");
                }
                else if (PlayerPrefs.GetInt("LowTankGuide") == 2)
                {
                  
                    PlayerPrefs.SetInt("LowTankGuide", 3);
                    tank.Guided = PlayerPrefs.GetInt("LowTankGuide");
                    Debug.Log("----Spend 10 RMB----");
                }
            }
            else if (tank.kindtank == KindTank.MiddleTank)
            {
                if (PlayerPrefs.GetInt("MiddleTankGuide") == 0)
                {
                   
                    PlayerPrefs.SetInt("MiddleTankGuide", 1);
                    tank.Guided = PlayerPrefs.GetInt("MiddleTankGuide");
                    Debug.Log("----付费6元----");
                }
                else if (PlayerPrefs.GetInt("MiddleTankGuide") == 1)
                {
                   
                    PlayerPrefs.SetInt("MiddleTankGuide", 2);
                    tank.Guided = PlayerPrefs.GetInt("MiddleTankGuide");
                    Debug.Log("----付费8元----");
                }
                else if (PlayerPrefs.GetInt("MiddleTankGuide") == 2)
                {
                   
                    PlayerPrefs.SetInt("MiddleTankGuide", 3);
                    tank.Guided = PlayerPrefs.GetInt("MiddleTankGuide");
                    Debug.Log("----Spend 10 RMB----");
                }
            }
            else if (tank.kindtank == KindTank.HighTank)
            {
                if (PlayerPrefs.GetInt("HighTankGuide") == 0)
                {
                    
                    PlayerPrefs.SetInt("HighTankGuide", 1);
                    tank.Guided = PlayerPrefs.GetInt("HighTankGuide");
                    Debug.Log("----付费8元----");
                }
                else if (PlayerPrefs.GetInt("HighTankGuide") == 1)
                {
                  
                    PlayerPrefs.SetInt("HighTankGuide", 2);
                    tank.Guided = PlayerPrefs.GetInt("HighTankGuide");
                    Debug.Log("----付费10元----");
                }
                else if (PlayerPrefs.GetInt("HighTankGuide") == 2)
                {
                   
                    PlayerPrefs.SetInt("HighTankGuide", 3);
                    tank.Guided = PlayerPrefs.GetInt("HighTankGuide");
                    Debug.Log("----Spend 10 RMB----");
                }
            }
        }
        else if (RMBLevelUpSign == 3)
        {
            if (tank.kindtank == KindTank.LowTank)
            {
                if (PlayerPrefs.GetInt("LowTankLight") == 0)
                {
                  
                    PlayerPrefs.SetInt("LowTankLight", 1);
                    tank.Light = PlayerPrefs.GetInt("LowTankLight");
                    Debug.Log("----付费8元----");
                }
                else if (PlayerPrefs.GetInt("LowTankLight") == 1)
                {
                   
                    PlayerPrefs.SetInt("LowTankLight", 2);
                    tank.Light = PlayerPrefs.GetInt("LowTankLight");
                    Debug.Log("----付费10元----");
                }
                else if (PlayerPrefs.GetInt("LowTankLight") == 2)
                {
                    
                    PlayerPrefs.SetInt("LowTankLight", 3);
                    tank.Light = PlayerPrefs.GetInt("LowTankLight");
                    Debug.Log("----Spend 10 RMB----");
                }
            }
            else if (tank.kindtank == KindTank.MiddleTank)
            {
                if (PlayerPrefs.GetInt("MiddleTankLight") == 0)
                {
                   
                    PlayerPrefs.SetInt("MiddleTankLight", 1);
                    tank.Light = PlayerPrefs.GetInt("MiddleTankLight");
                    Debug.Log("----付费8元----");
                }
                else if (PlayerPrefs.GetInt("MiddleTankLight") == 1)
                {
                  
                    PlayerPrefs.SetInt("MiddleTankLight", 2);
                    tank.Light = PlayerPrefs.GetInt("MiddleTankLight");
                    Debug.Log("----付费10元----");
                }
                else if (PlayerPrefs.GetInt("MiddleTankLight") == 2)
                {
                   
                    PlayerPrefs.SetInt("MiddleTankLight", 3);
                    tank.Light = PlayerPrefs.GetInt("MiddleTankLight");
                    Debug.Log("----Spend 10 RMB----");
                }
            }
            else if (tank.kindtank == KindTank.HighTank)
            {
                if (PlayerPrefs.GetInt("HighTankLight") == 0)
                {
                   
                    PlayerPrefs.SetInt("HighTankLight", 1);
                    tank.Light = PlayerPrefs.GetInt("HighTankLight");
                    Debug.Log("----付费8元----");
                }
                else if (PlayerPrefs.GetInt("HighTankLight") == 1)
                {
                   
                    PlayerPrefs.SetInt("HighTankLight", 2);
                    tank.Light = PlayerPrefs.GetInt("HighTankLight");
                    Debug.Log("----付费10元----");
                }
                else if (PlayerPrefs.GetInt("HighTankLight") == 2)
                {
                   
                    PlayerPrefs.SetInt("HighTankLight", 3);
                    tank.Light = PlayerPrefs.GetInt("HighTankLight");
                    Debug.Log("----Spend 10 RMB----");
                }
            }
        }
        // These three steps run even when no branch matched, such as at the top tier or with no
        // stat pending, so the panel always closes and the screen always unlocks.
        PromoteBG.gameObject.SetActive(false);
        TextControll();
        SetActive(true);

    }

}
