/*
 * Builds each scene's object tree for the console host: build makes the main menu for the name
 * MainMenu and the mission scene for any other name. Every object comes from add, which names it,
 * parents it, places it along x, gives it a TextMesh when a label is passed and sets it active or
 * not. Each builder wires the new objects into the fields of the script that uses them, and many
 * names are the ones the scripts compare touched names against, so renaming one here can break its
 * button. placeholders fills empty texture and sound fields by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's scenes as Unity's editor has them: objects named as the scripts read them,
/// fields set before Awake, Home active and the other pages not. Textures and sounds are blank
/// placeholders named after their fields.
/// </summary>
public static class Scenes
{
    public static void build(string sceneName)
    {
        // Only the exact name MainMenu builds the menu; every other name gets the same mission
        // scene.
        if (sceneName == "MainMenu")
        {
            buildMainMenu();
        }
        else
        {
            buildMission();
        }
    }

    static void buildMainMenu()
    {
        InputManager input = add("InputManager").AddComponent<InputManager>();
        Camera camera = add("UICamera").AddComponent<Camera>();
        // One camera serves InputManager, which casts its touch rays through it, and the menu
        // controller.
        input.uiCamera = camera;

        GameObject sounds = add("SoundEffects");
        sounds.AddComponent<AudioSource>();
        // clicks is created first so placeholders has an object whose empty sound fields it can
        // fill.
        sounds.AddComponent<SoundEffects>().clicks = new SoundEffects.Clicks();
        placeholders(sounds.GetComponent<SoundEffects>().clicks);
        GameObject music = add("Music");
        // The clip is set on the source before MusicScript is added, since MusicScript takes that
        // source in its Awake.
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "menuMusic" };
        music.AddComponent<MusicScript>();

        MainMenuController controller = add("MainMenuController").AddComponent<MainMenuController>();
        controller.uiCamera = camera;
        // The header is active and Home is the one active page; every other page and the loading
        // screen start hidden.
        controller.HeaderMenu = buildHeader();
        controller.pages.HomeMenu = buildHome();
        controller.pages.ShopMenu = buildShop();
        controller.pages.LevelMenu = buildLevel();
        controller.pages.BusinessMenu = buildBusiness();
        controller.pages.EquipMenu = buildEquip();
        controller.pages.LoadingMenu = add("LoadingMenu", null, "LOADING...", false);

        // The popup starts hidden; its show method fills the title and message built below and
        // activates it.
        controller.infoPopup = add("InfoPopup", null, null, false).AddComponent<InfoPopupScript>();
        controller.infoPopup.titleText = text("InfoPopup_Title", controller.infoPopup.gameObject);
        controller.infoPopup.messageText = text("InfoPopup_Message", controller.infoPopup.gameObject);
    }

    static GameObject buildHeader()
    {
        GameObject header = add("HeaderMenu");
        HeaderMenuScript script = header.AddComponent<HeaderMenuScript>();
        // Fills any of the header script's null Texture and AudioClip fields with blanks named
        // after them.
        placeholders(script);
        script.levels = add("LevelBar", header).AddComponent<ProgressBarScript>();
        script.money = add("MoneyBar", header).AddComponent<ProgressBarScript>();
        script.armoryText = text("ArmoryText", header);
        script.aidsText = text("AidsText", header);
        script.goldText = text("GoldText", header);
        script.moneyText = text("MoneyText", header);
        script.levelText = text("LevelText", header);
        script.moneyMedalObject = add("MoneyMedal", header);
        script.moneyMedal = script.moneyMedalObject.AddComponent<MeshRenderer>();
        script.levelMedalObject = add("LevelMedal", header);
        script.levelMedal = script.levelMedalObject.AddComponent<MeshRenderer>();
        add("BackButton", header);
        return header;
    }

    static GameObject buildHome()
    {
        GameObject home = add("HomeMenu");
        home.AddComponent<HomeMenuScript>();
        add("HomeMenu_ShopButton", home);
        add("HomeMenu_MissionButton", home);
        add("HomeMenu_BusinessButton", home);
        add("HomeMenu_TrainingButton", home);
        add("HomeMenu_PrivacyButton", home);
        GameObject video = add("HomeMenu_RewardedVideoLookButton", home);
        RewardedVideoScript rewarded = video.AddComponent<RewardedVideoScript>();
        // The offer and the locked state are sibling children of the button, with the lock timer
        // under the locked one.
        rewarded.activeObject = add("RewardedVideoOffer", video, "+500$");
        rewarded.lockedObject = add("RewardedVideoLocked", video);
        rewarded.lockedTimer = text("RewardedVideoTimer", rewarded.lockedObject);
        return home;
    }

    static GameObject buildShop()
    {
        GameObject shop = add("ShopMenu", null, null, false);
        ShopMenuScript script = shop.AddComponent<ShopMenuScript>();

        PlayerInfoScript info = add("PlayerInfo", shop).AddComponent<PlayerInfoScript>();
        info.armory = text("PlayerInfo_Armory", info.gameObject);
        info.aids = text("PlayerInfo_Aids", info.gameObject);
        info.gold = text("PlayerInfo_Gold", info.gameObject);
        info.money = text("PlayerInfo_Money", info.gameObject);

        SniperViewerScript viewer = add("SniperViewer", shop).AddComponent<SniperViewerScript>();
        viewer.sniperName = text("SniperName", viewer.gameObject);
        viewer.sniperPrice = text("SniperPrice", viewer.gameObject);
        viewer.sniperClipSize = text("SniperClipSize", viewer.gameObject);
        viewer.weaponContainer = add("WeaponContainer", viewer.gameObject);
        // One inactive child per rifle in Snipers, named after the rifle, in index order.
        viewer.SniperList = rifles(viewer.weaponContainer);
        viewer.rightPosition = new Vector3(1f, 0f, 0f);
        viewer.leftPosition = new Vector3(-1f, 0f, 0f);
        viewer.unsetpos = 0.1f;

        SniperSliderScript slider = add("SniperSlider", shop).AddComponent<SniperSliderScript>();
        slider.slideList = new List<GameObject>();
        for (int i = 0; i < 10; i++)
        {
            // Slides sit 0.07 apart along x with slide 3 at zero: slide 0 at -0.21, slide 9 at
            // 0.42.
            slider.slideList.Add(add("SniperSlide" + i, slider.gameObject, null, true, (i - 3) * 0.07f));
        }
        slider.ordinaryScale = new Vector3(1f, 1f, 1f);
        slider.nearScale = new Vector3(1.2f, 1.2f, 1f);
        slider.currentScale = new Vector3(1.5f, 1.5f, 1f);

        SniperSelectorScript selector = add("SniperSelector", shop).AddComponent<SniperSelectorScript>();
        selector.leftArrow = add("SniperSelector_LeftArrowButton", selector.gameObject);
        selector.rightArrow = add("SniperSelector_RightArrowButton", selector.gameObject);
        selector.slider = slider;
        selector.viewer = viewer;

        script.viewer = viewer;
        script.buyButton = add("ShopMenu_BuyButton", shop);
        script.ownedButton = add("OwnedButton", shop);
        // NoMoneyButton is also the name of objects on the Business and Equip pages; touches tell
        // them apart only because one page at a time is active.
        script.noMoneyButton = add("NoMoneyButton", shop);
        // The price fields are read once here, so the labels keep the values those fields hold
        // when the shop is built.
        add("ShopMenu_ArmoryButton", shop, "ARMORY " + script.armoryPrice + "$");
        add("ShopMenu_AidsButton", shop, "AID KIT " + script.aidsPrice + "$");
        return shop;
    }

    static GameObject buildLevel()
    {
        GameObject page = add("LevelMenu", null, null, false);
        LevelMenuScript script = page.AddComponent<LevelMenuScript>();
        script.levelNameText = text("LevelMenu_Name", page);
        script.missionDescriptionText = text("LevelMenu_Description", page);
        script.levelRewardText = text("LevelMenu_Reward", page);
        // The duration text is a child of timeZone, so hiding timeZone for a level without a time
        // limit hides it too.
        script.timeZone = add("LevelMenu_TimeZone", page);
        script.levelDurationText = text("LevelMenu_Duration", script.timeZone);
        script.leftArrowButton = add("LevelMenu_LeftArrowButton", page);
        script.rightArrowButton = add("LevelMenu_RightArrowButton", page);
        // The start button has no field; LevelMenuScript reacts to it by this name alone.
        add("LevelMenu_StartButton", page);
        return page;
    }

    static GameObject buildBusiness()
    {
        GameObject page = add("BusinessMenu", null, null, false);
        BusinessMenuScript script = page.AddComponent<BusinessMenuScript>();
        placeholders(script);
        script.levelNameText = text("BusinessMenu_Name", page);
        script.ticketPriceText = text("BusinessMenu_TicketPrice", page);
        script.misssionDescriptionText = text("BusinessMenu_Description", page);
        script.moneyIcon = add("MoneyIcon", page);
        script.goldIcon = add("GoldIcon", page);
        script.armoryIcon = add("ArmoryIcon", page);
        script.aidsIcon = add("AidsIcon", page);
        script.enemyKillRewardText = text("BusinessMenu_Reward", page);
        script.enemyTypeIcon = add("EnemyTypeIcon", page).AddComponent<MeshRenderer>();
        script.actionCountGameObject = add("ActionCount", page);
        // The enemy count sits under ActionCount, so hiding that object hides the count.
        script.enemyCountText = text("BusinessMenu_EnemyCount", script.actionCountGameObject);
        script.timeZone = add("TimeZone", page);
        script.levelDurationText = text("BusinessMenu_Duration", script.timeZone);
        script.buyButton = add("BusinessMenu_BuyButton", page);
        script.startButton = add("BusinessMenu_StartButton", page);
        script.noMoneyButton = add("NoMoneyButton", page);
        script.lockedButton = add("LockedButton", page);
        // The lock timer is a child of the locked button and shows and hides with it.
        script.lockTimerText = text("BusinessMenu_LockTimer", script.lockedButton);
        script.lockIcon = add("LockIcon", page);
        script.leftArrowButton = add("BusinessMenu_LeftArrowButton", page);
        script.rightArrowButton = add("BusinessMenu_RightArrowButton", page);
        add("BusinessMenu_MissionIcon", page);
        add("BusinessMenu_ShopButton", page);
        return page;
    }

    static GameObject buildEquip()
    {
        GameObject page = add("EquipMenu", null, null, false);
        EquipMenuScript script = page.AddComponent<EquipMenuScript>();
        script.accuracy = add("AccuracyBar", page).AddComponent<ProgressBarScript>();
        script.fireSpeed = add("FireSpeedBar", page).AddComponent<ProgressBarScript>();
        script.distance = add("DistanceBar", page).AddComponent<ProgressBarScript>();
        script.nameText = text("EquipMenu_Name", page);
        script.priceText = text("EquipMenu_Price", page);

        // The rifle in view: the viewer slides it out and the next one in.
        SliderViewerScript viewer = add("EquipMenu_WeaponSlider", page).AddComponent<SliderViewerScript>();
        viewer.slideList = new List<GameObject>();
        viewer.topPosition = new Vector3(0f, 1f, 0f);
        viewer.bottomPosition = new Vector3(0f, -1f, 0f);
        viewer.unsetpos = 0.1f;
        // The rifles are built as children of the weapon slider, and weaponList holds them as an
        // array in Snipers' index order.
        script.weaponList = rifles(viewer.gameObject).ToArray();

        // The list of rifles: slides 0.2 apart, shown while inside the list's band.
        SlideListScript list = add("EquipMenu_SlideList", page).AddComponent<SlideListScript>();
        list.slideList = new List<Renderer>();
        list.slides = new List<GameObject>();
        list.stepLength = 0.2f;
        placeholders(list);
        // Ten slides whose objects and renderers share an index: slideRendererList[i] is the
        // MeshRenderer of EquipMenu_Slide i.
        script.slideObjectList = new GameObject[10];
        script.slideRendererList = new Renderer[10];
        for (int i = 0; i < 10; i++)
        {
            script.slideObjectList[i] = add("EquipMenu_Slide" + i, list.gameObject);
            script.slideRendererList[i] = script.slideObjectList[i].AddComponent<MeshRenderer>();
        }
        // Both vectors point 0.2 down, the same length as the list's stepLength.
        script.defaultSlidePosition = new Vector3(0f, -0.2f, 0f);
        script.stepVector = new Vector3(0f, -0.2f, 0f);

        SliderSelectorScript selector = add("EquipMenu_Selector", page).AddComponent<SliderSelectorScript>();
        selector.slider = viewer;
        selector.slideList = list;
        // These names match objects built here: the two arrows added below, the prefix of
        // EquipMenu_Slide0 to EquipMenu_Slide9 and the weapon slider.
        selector.nextArrowName = "EquipMenu_NextArrowButton";
        selector.lastArrowName = "EquipMenu_LastArrowButton";
        selector.slideName = "EquipMenu_Slide";
        selector.sliderName = "EquipMenu_WeaponSlider";
        selector.isSlideList = true;
        selector.isEquip = true;
        // The arrows are children of the selector, not of the page.
        add("EquipMenu_NextArrowButton", selector.gameObject);
        add("EquipMenu_LastArrowButton", selector.gameObject);
        script.sliderSelector = selector;
        script.slider = viewer;
        script.slideList = list;

        script.armoryUseArea = add("ArmoryUseArea", page);
        script.useButton = add("EquipMenu_UseButton", script.armoryUseArea);
        script.armoryUsed = add("ArmoryUsed", script.armoryUseArea);
        script.armoryText = text("EquipMenu_ArmoryText", script.armoryUseArea);
        script.trainingText = add("TrainingText", page, "TRAINING");
        script.ammoArea = add("AmmoArea", page);
        script.buyButton = add("EquipMenu_BuyButton", script.ammoArea);
        script.noMoneyButton = add("NoMoneyButton", script.ammoArea);
        script.clipCountText = text("EquipMenu_ClipCount", script.ammoArea);
        script.clipPriceText = text("EquipMenu_ClipPrice", script.ammoArea);
        script.ammoTraining = add("AmmoTraining", page);
        script.clipObjectList = new GameObject[12];
        // Twelve clip objects, Clip0 to Clip11, directly under the page.
        for (int i = 0; i < 12; i++)
        {
            script.clipObjectList[i] = add("Clip" + i, page);
        }
        add("EquipMenu_StartButton", page);
        return page;
    }

    // A mission scene: its world is not here; the host sends the mission type the world's events.
    static void buildMission()
    {
        InputManager input = add("InputManager").AddComponent<InputManager>();
        // In the mission scene the camera is named Camera, not UICamera.
        input.uiCamera = add("Camera").AddComponent<Camera>();
        GameMenuController controller = add("GameMenuController").AddComponent<GameMenuController>();
        controller.menuBar = text("MenuBar", controller.gameObject);
        controller.hint = text("Hint", controller.gameObject);
        // GameMenuController compares touches against this name to leave for the menu.
        add("BackButton", controller.gameObject);
    }

    static List<GameObject> rifles(GameObject parent)
    {
        List<GameObject> list = new List<GameObject>();
        // The count is read again on each pass.
        for (int i = 0; i < Snipers.instance.getSnipers().Count; i++)
        {
            list.Add(add(Snipers.instance.getByIndex(i).name, parent, null, false));
        }
        return list;
    }

    /// <summary>
    /// x sets only the local x position; y and z are zero, relative to the parent when there is
    /// one.
    /// </summary>
    static GameObject add(string name, GameObject parent = null, string label = null, bool active = true, float x = 0f)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        gameObject.transform.localPosition = new Vector3(x, 0f, 0f);
        if (label != null)
        {
            // A null label adds no TextMesh, while an empty string adds one with no text, which is
            // how text makes its fields.
            gameObject.AddComponent<TextMesh>().text = label;
        }
        // An inactive object here also hides every child added under it later, as the hidden pages
        // do.
        gameObject.SetActive(active);
        return gameObject;
    }

    static TextMesh text(string name, GameObject parent)
    {
        return add(name, parent, "").GetComponent<TextMesh>();
    }

    // Blank textures and sounds, named after the fields that expect them.
    static void placeholders(object target)
    {
        // GetFields with no flags lists public fields only, so private Texture or AudioClip fields
        // stay null.
        foreach (FieldInfo field in target.GetType().GetFields())
        {
            // Only fields declared exactly as Texture or AudioClip match, and only null ones, so
            // values set beforehand are kept; a field typed as a subclass such as Texture2D is
            // skipped.
            if (field.FieldType == typeof(Texture) && field.GetValue(target) == null)
            {
                field.SetValue(target, new Texture { name = field.Name });
            }
            else if (field.FieldType == typeof(AudioClip) && field.GetValue(target) == null)
            {
                field.SetValue(target, new AudioClip { name = field.Name });
            }
        }
    }
}
