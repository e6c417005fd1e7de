// The game's two scenes, built in code as the editor would hold them: the objects, the real
// scripts and the fields the editor wires. Art and sound are named blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Each public builder here runs inside EngineLoop.Load while loading is set, so Activate does
/// nothing during the build. Awake and OnEnable run only after every field below is wired, from the
/// active roots downward.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The bullet template of the GamePlay scene, null until that scene is first built; loading
    /// Menu later leaves it set. Program's fire event clones it in front of a target.
    /// </summary>
    public static GameObject Bullet;

    /// <summary>
    /// A null parent makes a root. An inactive object, with everything under it, is skipped by
    /// Activate, so its scripts get no Awake.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Picture(string name, Transform parent, string sprite = null)
    {
        Image i = Obj(name, parent).AddComponent<Image>();
        i.sprite = sprite == null ? null : Art(sprite);
        return i;
    }

    static Button Press(string name, Transform parent, Action onClick)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>
    /// Sprites and clips carry only a name, which GunStore matches and Program's screen prints.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }

    static AudioClip Sound(string name) { return new AudioClip { name = name }; }

    static void MainCamera()
    {
        // The stub's Camera.main finds a camera by this tag.
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    public static void Menu()
    {
        MainCamera();
        // Prefabs stays inactive, so Popup, Loading and CoinsEffect sit under it as templates
        // whose scripts do not wake while they remain there.
        Transform prefabs = Obj("Prefabs", null, false).transform;
        GameObject popup = Obj("Popup", prefabs);
        GenericPopUp pop = popup.AddComponent<GenericPopUp>();
        pop.Title = Label("Title", popup.transform);
        pop.Message = Label("Message", popup.transform);
        // The OK button's child label becomes ButtonText. Pressing OK calls ButtonPress, which
        // closes the popup only for the action "ok".
        pop.ButtonText = Label("Label", Press("OK", popup.transform, pop.ButtonPress).transform);
        GameObject loading = Obj("Loading", prefabs);
        loading.AddComponent<Loadings>();
        Label("LoadingText", loading.transform, "Loading...");

        GameObject root = Obj("GameController");
        GameController gc = root.AddComponent<GameController>();
        CheckDailyBonuns check = root.AddComponent<CheckDailyBonuns>();
        gc.popup = popup;
        gc.CashText = Label("Cash", root.transform);

        // The daily bonus panel starts inactive, so its controller first wakes when the panel is
        // first activated.
        check.DailyBonus = Obj("DailyBonus", root.transform, false);
        DailyBonusUiController daily = check.DailyBonus.AddComponent<DailyBonusUiController>();
        // Seven amounts, one per day button below, in day order.
        daily.RewardAmount = new List<int> { 50, 100, 150, 200, 250, 300, 500 };
        daily.CoinsEffect = Obj("CoinsEffect", prefabs);
        daily.CoinSound = Sound("CoinSound");
        daily.RewardImages = new List<Button>();
        // The handlers are in day order because claims[d] is bound to the button named Day(d+1).
        Action[] claims = { daily.RewardCollected_Day1, daily.RewardCollected_Day2, daily.RewardCollected_Day3, daily.RewardCollected_Day4, daily.RewardCollected_Day5, daily.RewardCollected_Day6, daily.RewardCollected_Day7 };
        for (int d = 0; d < 7; d++)
        {
            Button day = Press("Day" + (d + 1), daily.transform, claims[d]);
            Picture("Collected", day.transform, "Collected").gameObject.SetActive(false);
            Label("Amount", day.transform);
            Picture("Claim", day.transform, "Claim");
            daily.RewardImages.Add(day);
        }
        Press("CloseBonus", daily.transform, daily.ClosePress);

        GameObject missions = Obj("Missions", root.transform);
        Transform m = missions.transform;
        UIManager ui = missions.AddComponent<UIManager>();
        missions.AddComponent<AudioSource>();
        missions.AddComponent<UIEffects>();
        // Every public Text field of UIManager gets a label under Missions named after the field,
        // so a new Text field there is wired without a line here.
        foreach (FieldInfo f in typeof(UIManager).GetFields().Where(f => f.FieldType == typeof(Text)))
            f.SetValue(ui, Label(f.Name, m));
        ui.STATUS_BAR = Picture("STATUS_BAR", m, "Bar");
        ui.GUN_IMG = Picture("GUN_IMG", m);
        // The same array becomes GunStore.GunSprites, which picks a sprite by name, so a gun name
        // must equal one of these six to change the store image.
        ui.GunSprites = new[] { "Barrett", "Dragunov", "M24", "AWM", "M4", "AK47" }.Select(Art).ToArray();
        ui.Locked = Art("Locked");
        ui.Unlocked = Art("Unlocked");
        ui.click = Sound("Click");
        ui.LoadingObj = loading;
        ui.PrimaryUIObj = Obj("PrimaryUI", m);
        ui.DailyUIObj = Obj("DailyUI", m);
        ui.SupportUIObj = Obj("SupportUI", m);
        ui.AllEffects = new[] { "Primary", "Daily", "Support" }.Select(n => new UIManager.MissionsEffects { name = n, Selector = Effect(n + "Selector", m), Rounder = Effect(n + "Rounder", m) }).ToArray();
        ui.lockedColor = new Color(0.5f, 0.5f, 0.5f, 1);
        ui.unlockedColor = new Color(0.2f, 0.8f, 0.2f, 1);
        ui.gameLevels = new UIManager.GameLevel[4];
        for (int r = 0; r < ui.gameLevels.Length; r++)
        {
            // levelNo is declared inside the loop so each lambda keeps its own number. A lambda
            // reading r would see r's value after the loop, which is 4, and every row would call
            // PlayMission(5).
            int levelNo = r + 1;
            Button row = Press("Level" + levelNo, m, () => ui.PlayMission(levelNo));
            Transform t = row.transform;
            // The row button itself carries levelBG, and its children hold the check mark, the
            // texts and the selector.
            ui.gameLevels[r] = new UIManager.GameLevel { levelBG = row.gameObject.AddComponent<Image>(), levelChecked = Picture("Checked", t, "Check"), levelDescription = Label("Description", t), levelTime = Label("Time", t), levelGold = Label("Gold", t), levelCash = Label("Cash", t), levelXp = Label("Xp", t), levelSelector = Picture("Selector", t, "Selector") };
            ui.gameLevels[r].levelSelector.enabled = false;
        }
        Press("Next", m, ui.nextLevel);
        Press("Prev", m, ui.prevLevel);
        foreach (string series in new[] { "Primary", "Daily", "Support" })
            Press(series, m, () => ui.Draw(series));
        Press("Play", m, ui.PlayGame);
        ui.EquipButton = Press("Equip", m, ui.EquipAction).gameObject;
        Press("MoreGames", m, ui.ShowMoreGames);
        GameObject more = Obj("MoreGamesPanel", m);
        ui.MoreGameCanvasGroup = more.AddComponent<CanvasGroup>();
        ui.MoreGameCanvasGroup.alpha = 0;
        // While the group is neither interactable nor blocking raycasts, Program's Pressable
        // reports ExitMoreGames as locked, and a click on it fails until the group changes.
        ui.MoreGameCanvasGroup.blocksRaycasts = ui.MoreGameCanvasGroup.interactable = false;
        Press("ExitMoreGames", more.transform, ui.ExitMoreGames);

        GameObject storeMenu = Obj("GunStore", root.transform, false);
        // OpenMenu activates only the menu whose object name matches, so Missions and GunStore are
        // the names that show a menu; any other name hides both.
        gc.Menus = new[] { missions, storeMenu };
        // The GunStore script sits on its own active root, apart from the hidden store menu whose
        // label and image it fills.
        GunStore store = Obj("Store").AddComponent<GunStore>();
        store.GunName = Label("GunName", storeMenu.transform);
        store.GunImage = Picture("Gun", storeMenu.transform);
        store.GunSprites = ui.GunSprites;
        Press("Back", storeMenu.transform, () => gc.OpenMenu("Missions"));

        // GameDataReader reads Resources/GameData in Awake, and a missing file makes that Awake
        // throw.
        Obj("GameData").AddComponent<GameDataReader>();
        Obj("AdsManager").AddComponent<AdsManager>();
    }

    static GameObject Effect(string name, Transform parent)
    {
        GameObject effect = Picture(name, parent).gameObject;
        effect.AddComponent<TweenRotation>().enabled = false;
        return effect;
    }

    /// <summary>
    /// position is local, so a part given a parent sits relative to it, with the box centred on
    /// that point.
    /// </summary>
    static GameObject Body(string name, string tag, Vector3 position, Vector3 size, Transform parent = null)
    {
        GameObject go = Obj(name, parent);
        go.tag = tag;
        go.transform.localPosition = position;
        go.AddComponent<BoxCollider>().size = size;
        return go;
    }

    public static void GamePlay()
    {
        MainCamera();
        Transform prefabs = Obj("Prefabs", null, false).transform;
        // The player's 1×2×1 box, centred at y 1, spans y 0 to 2 and so stands on the ground's top
        // face.
        GameObject player = Body("Player", "Player", new Vector3(0, 1, 0), new Vector3(1, 2, 1));
        player.AddComponent<FPSPlayer>();

        GameObject level = Obj("GameController");
        KS_GameController controller = level.AddComponent<KS_GameController>();
        controller.Player = player;
        controller.ref_GamePlayController = level.AddComponent<KS_GamePlayController>();
        controller.ref_GamePlayController.GameOverPanel = Obj("GameOver", level.transform, false);
        Label("GameOverText", controller.ref_GamePlayController.GameOverPanel.transform, "Game Over");

        // A centre at y −0.5 and a height of 1 put the ground's top at y 0.
        Body("Ground", "Ground", new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200));

        GameObject diver = Obj("SkyDiver");
        // The diver starts 20 units up at (0,20,10). AlertPos lies just above the ground directly
        // below it, at (0,0.5,10).
        diver.transform.position = new Vector3(0, 20, 10);
        SkyDiver sky = diver.AddComponent<SkyDiver>();
        sky._skyDiver = true;
        SniperEnemies sniper = diver.AddComponent<SniperEnemies>();
        // SniperEnemies and the NavMeshAgent start disabled. Frame gives Start only to enabled
        // scripts, so these get none until something enables them.
        sniper.enabled = false;
        sniper.AlertPoints = new Transform[1];
        diver.AddComponent<NavMeshAgent>().enabled = false;
        diver.AddComponent<Animator>();
        sky.parachuteAnim = Obj("Parachute", diver.transform).AddComponent<Animator>();
        sky.parachuteAnim.enabled = false;
        sky.AlertPos = Obj("AlertPos").transform;
        sky.AlertPos.position = new Vector3(0, 0.5f, 10);
        sky.rayStartPoint = Obj("RayStart", diver.transform);
        sky.rayStartPoint.transform.localRotation = Quaternion.LookRotation(new Vector3(0, -1, 0));
        sky.mapMarkSprite = new[] { Art("SkyMark"), Art("GroundMark") };
        sky.CanvasObject = Obj("Canvas", diver.transform);
        sky.HealthBar = Picture("HealthBar", sky.CanvasObject.transform, "Health");
        // Both parts point their KS_DamageManager at the diver object. They differ only in tag,
        // Head or Enemy, and in box.
        foreach (GameObject part in new[] { Body("Head", "Head", new Vector3(0, 1.6f, 0), new Vector3(0.4f, 0.4f, 0.4f), diver.transform), Body("Body", "Enemy", new Vector3(0, 0.8f, 0), new Vector3(0.6f, 1.2f, 0.4f), diver.transform) })
        {
            KS_DamageManager damage = part.AddComponent<KS_DamageManager>();
            damage.damageGameObject = diver;
            damage.headShot = Sound("HeadShot");
        }

        GameObject tank = Body("Tank", "Player", new Vector3(6, 1, 0), new Vector3(2, 2, 3));
        TankController tankController = tank.AddComponent<TankController>();
        tankController.engine = new TankController.Engine { powerBar = Picture("PowerBar", tank.transform, "Power") };
        RTC_TankGunController gun = tank.AddComponent<RTC_TankGunController>();
        gun.barrel = Obj("Barrel", tank.transform).transform;
        gun.barrel.localPosition = new Vector3(0, 1, 2);
        // The rocket template sits under the inactive Prefabs. The stub's Fire clones it at the
        // barrel, local (0,1,2).
        gun.projectile = Obj("Rocket", prefabs);
        gun.projectile.AddComponent<Rocket>();

        Body("Heli", "Enemy", new Vector3(-6, 8, 0), new Vector3(3, 2, 3)).AddComponent<HeliAIController>();

        Bullet = Body("Bullet", "Bullet", Vector3.zero, new Vector3(0.2f, 0.2f, 0.2f), prefabs);
        KS_BulletMover mover = Bullet.AddComponent<KS_BulletMover>();
        mover.Lifetime = 3;
        mover.damage = 40;
        mover.hitEffect = Obj("HitEffect", prefabs);
        mover.targetTag = new[] { "Head", "Enemy", "Player" };
        // Physics.Step raises OnCollisionEnter only for pairs where at least one side has a
        // Rigidbody, and no other object built here has one, so bullet clones produce the
        // contacts.
        Bullet.AddComponent<Rigidbody>();

        GameObject ragdoll = Body("Ragdoll", "Untagged", new Vector3(3, 0.5f, 5), new Vector3(1, 1, 1));
        ragdoll.AddComponent<KS_RagdollControl>().destroy = true;
    }
}
