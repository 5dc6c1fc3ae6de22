/*
 * Switches between the menu pages registered in Pages, hiding the current page before showing the
 * next and recording page names on a stack so Back returns to the previous one. Awake seeds the
 * stack with Home and may open Level or Business from a stored registry string. Update turns the
 * back button or Escape into closing the info popup, popping a page, or quitting at the root. It
 * also answers disabled-button names with a fail sound. loadLevel hides the menu, shows the
 * loading page and hands the level to the scene loader.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMenuController : MenuController<MainMenuController>
{
    public GameObject HeaderMenu;           // меню с деньгами. Все общее меню (код не реализовал)

    /// <summary>
    /// Top is the last page opened; Home sits at the bottom from Awake, so a count of 1 means the
    /// root page.
    /// </summary>
    private Stack<string> pageList;
    private GameObject currentMenu;
    private string currentMenuName;

    //Страницы. Если не регистрировать - не включиться. Регистрируются в unity editor.
    [System.Serializable]
    public struct Pages
    {
        public GameObject HomeMenu;
        public GameObject ShopMenu;
        public GameObject LevelMenu;
        public GameObject BusinessMenu;
        public GameObject EquipMenu;
        public GameObject LoadingMenu;
    }
    public Pages pages;

    public InfoPopupScript infoPopup;
    public Camera uiCamera;
    private void Awake()
    {
        base.Awake();

        pageList = new Stack<string>();             //List of pages
        // currentMenu must be set before any openNextMenu call, because that call deactivates it
        // first.
        currentMenu = pages.HomeMenu;               // default menu
        addPage("Home");                            // home page at start
        TimerUtil.release();                        //TimerUtil.release() - 100% time reset
        // The stored page is opened on top of Home, so Back from it returns to Home.
        if (Registry.getString("defaultMainMenuPage") == "Missions")
        {
            openNextMenu("Level");
        }
        else if (Registry.getString("defaultMainMenuPage") == "Business")
        {
            openNextMenu("Business");
        }
    }

    void Start()
    {
        MusicScript.play();
    }

    private void Update()
    {
        // Escape acts like the on-screen back button. An open popup is closed first, then a page
        // is popped, and the app quits only from the root page.
        if (InputManager.clickedButton == "BackButton" || Input.GetKeyDown(KeyCode.Escape))
        {
            InputManager.clickedButton = null;
            if (infoPopup.gameObject.activeSelf)
            {
                SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick);
                infoPopup.gameObject.SetActive(false);
            }
            else if (pageList.Count > 1)
            {
                SoundEffects.playSound(SoundEffects.instance.clicks.buttonClick3);
                goBack();
            }
            else if (pageList.Count == 1)
            {
                Application.Quit();
            }
        }
        else if (InputManager.clickedButton == "NoMoneyButton" || InputManager.clickedButton == "OwnedButton" || InputManager.clickedButton == "LockedButton")
        {
            // These names only consume the click and play the fail sound; no page changes.
            InputManager.clickedButton = null;
            SoundEffects.playSound(SoundEffects.instance.clicks.buttonClickFail);
        }
    }

    //открывает следующее меню
    public void openNextMenu(string newMenu)
    {
        //записываем все страницы в стэк
        addPage(newMenu);
        // The name is pushed before the switch, so a name with no case is still stacked while the
        // old page is hidden and no new one is shown.
        currentMenu.SetActive(false);

        //выполнение действия при нажатии на кнопку в определённом меню
        switch (newMenu)
        {
            case "Home":
                currentMenu = pages.HomeMenu;
                pages.HomeMenu.SetActive(true);
                break;
            case "Shop":
                currentMenu = pages.ShopMenu;
                pages.ShopMenu.SetActive(true);
                // An interstitial is shown only once money differs from PlayerModel.initialMoney;
                // Home and Equip never show one.
                if (PlayerModel.instance.getMoney() != PlayerModel.initialMoney)
                {
                    NativeController.getAdsUtil().loadAndShowInterstitial();
                }

                break;
            case "Level":
                currentMenu = pages.LevelMenu;
                pages.LevelMenu.SetActive(true);
                if (PlayerModel.instance.getMoney() != PlayerModel.initialMoney)
                {
                    NativeController.getAdsUtil().loadAndShowInterstitial();
                }
                break;
            case "Business":
                currentMenu = pages.BusinessMenu;
                pages.BusinessMenu.SetActive(true);
                if (PlayerModel.instance.getMoney() != PlayerModel.initialMoney)
                {
                    NativeController.getAdsUtil().loadAndShowInterstitial();
                }
                break;
            case "Equip":
                currentMenu = pages.EquipMenu;
                pages.EquipMenu.SetActive(true);
                break;

        }
    }

    // go to previous menu
    private void goBack()
    {

        currentMenu.SetActive(false);
        // Pop drops the page being left and Peek reads the one below without removing it. Update
        // calls this only when more than one page is stacked, so Peek always has an element.
        pageList.Pop();
        currentMenuName = pageList.Peek();
        switch (currentMenuName)
        {
            case "Home":
                currentMenu = pages.HomeMenu;
                pages.HomeMenu.SetActive(true);
                break;
            case "Shop":
                currentMenu = pages.ShopMenu;
                pages.ShopMenu.SetActive(true);
                break;
            case "Level":
                currentMenu = pages.LevelMenu;
                pages.LevelMenu.SetActive(true);
                break;
            case "Business":
                currentMenu = pages.BusinessMenu;
                pages.BusinessMenu.SetActive(true);
                break;
            case "Equip":
                currentMenu = pages.EquipMenu;
                pages.EquipMenu.SetActive(true);
                break;
        }
    }

    // add page
    public void addPage(string pageName)
    {
        // Only records the name; showing the page is left to the caller, as in Awake.
        pageList.Push(pageName);
        currentMenuName = pageName;
    }

    // go to game scene
    public void loadLevel(Level level)
    {
        // The page stack is left untouched, since the scene change leaves this menu.
        currentMenu.SetActive(false);
        GameManager.instance.setCurrentLevel(level);
        pages.LoadingMenu.SetActive(true);
        SceneLoaderScript.loadScene(level.scene);
    }
}
