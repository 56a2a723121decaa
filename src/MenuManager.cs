/*
 * Tracks menu navigation as a stack of menu names and sends each request to the in-game or
 * main-menu manager, loading the other scene when the menu belongs there. ShowMenu pushes a new
 * name or unwinds back to one already on the stack, Back pops one level and reshows the new top,
 * and LoadLevel records the scene change and empties the stack. GameConst.CurrentScene is the
 * shared state that decides which manager handles a menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Created in Start, so ShowMenu and Back need Start to have run; ShowMenu never pushes a name
    /// that is already present.
    /// </summary>
    public Stack<string> menus;
    
    // Use this for initialization
    void Start()
    {
        menus = new Stack<string>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowMenu(GameConst.GameMenu menu, bool keepMenuCurrent = false)
    {
        // Any menu without a case here, such as NONE, does nothing.
        switch (menu)
        {
            case GameConst.GameMenu.IngameGameClearController:
            case GameConst.GameMenu.IngameGameOverController:
            case GameConst.GameMenu.IngameHUDMenuController:
            case GameConst.GameMenu.IngameMainMenuController:
            case GameConst.GameMenu.IngameMenuOption:
            case GameConst.GameMenu.IngameMenuMap:
            case GameConst.GameMenu.IngameMenuMapInfo:
            case GameConst.GameMenu.IngameHighScoreController:
            case GameConst.GameMenu.IngameMenuShopController:
                // With keepMenuCurrent set, the stack is left alone and the menu is only shown.
                if (!keepMenuCurrent)
                {
                    if (!menus.Contains(menu.ToString()))
                    {
                        menus.Push(menu.ToString());
                    }
                    else
                    {
                        // Example: with the stack MainMenu, IngameMenuMap, IngameMenuOption (top
                        // last), showing IngameMenuMap pops IngameMenuOption so the map is on top
                        // again.
                        while (menus.Peek() != menu.ToString() && menus.Count > 0)
                        {
                            menus.Pop();
                        }
                    }
                }

                // Outside the action scene the scene is loaded instead, and this call does not
                // show the menu itself.
                if (GameConst.CurrentScene == GameConst.SCENE.ActionPhase)
                {
                    IngameMenuManager.Instance.ShowMenu(menu, MenuState.DoFadeIn);
                }
                else
                {
                    Utils.LoadLevel(GameConst.SCENE.ActionPhase);
                }
                break;                
            case GameConst.GameMenu.MainMenu:
            case GameConst.GameMenu.MenuBonus:
            case GameConst.GameMenu.MenuContinueGame:
            case GameConst.GameMenu.MenuExitPopup:
            case GameConst.GameMenu.MenuHighScoreController:
            case GameConst.GameMenu.MenuMap:
            case GameConst.GameMenu.MenuMapInfo:
            case GameConst.GameMenu.MenuOption:
            case GameConst.GameMenu.MenuSelectGameMode:
            case GameConst.GameMenu.MenuSelectLevel:
            case GameConst.GameMenu.MenuShop:
                if (!keepMenuCurrent)
                {
                    if (!menus.Contains(menu.ToString()))
                    {
                        menus.Push(menu.ToString());
                    }
                    else
                    {
                        // Contains already found the name, so popping stops when it reaches the
                        // top.
                        while (menus.Peek() != menu.ToString())
                        {
                            menus.Pop();
                        }
                    }
                }

                if (GameConst.CurrentScene == GameConst.SCENE.MainMenu)
                {
                    MainMenuManager.Instance.ShowMenu(menu, MenuState.DoFadeIn);
                }
                else
                {
                    Utils.LoadLevel(GameConst.SCENE.MainMenu);
                }
                break;
            // These menus skip the stack and the scene check, so Back never returns to them.
            case GameConst.GameMenu.IngameBonusController:
            case GameConst.GameMenu.IngameNewGameMenu:
                IngameMenuManager.Instance.ShowMenu(menu, MenuState.DoFadeIn);
                break;            

            case GameConst.GameMenu.MainMenuRegister:
            case GameConst.GameMenu.MainMenuUpdateVersion:
            case GameConst.GameMenu.MenuCommingSoon:
                MainMenuManager.Instance.ShowMenu(menu, MenuState.DoFadeIn);
                break;    
        }
    }

    public void Back(GameConst.GameMenu menu = GameConst.GameMenu.NONE, bool keepMenuCurrent = false)
    {
        // NONE means step back one level; any other menu is passed on to ShowMenu.
        if (menu == GameConst.GameMenu.NONE)
        {
            // At least two entries are needed so that a menu remains after the pop.
            if (menus.Count > 1)
            {
                menus.Pop();

                string nextMenu = menus.Peek();

                // Names were pushed with ToString, so parsing gives back the same enum values.
                GameConst.GameMenu gameMenu = (GameConst.GameMenu)System.Enum.Parse(typeof(GameConst.GameMenu), nextMenu);

                if (GameConst.CurrentScene == GameConst.SCENE.ActionPhase)
                {
                    IngameMenuManager.Instance.ShowMenu(gameMenu, MenuState.DoFadeIn);
                }
                else
                {
                    MainMenuManager.Instance.ShowMenu(gameMenu, MenuState.DoFadeIn);
                }
            }
            else
            {
                // With one entry or none there is nothing to go back to, so the scene's root menu
                // is shown: the in-game main menu or the exit popup.
                if (GameConst.CurrentScene == GameConst.SCENE.ActionPhase)
                {
                    ShowMenu(GameConst.GameMenu.IngameMainMenuController);
                }
                else
                    ShowMenu(GameConst.GameMenu.MenuExitPopup);
            }
        }
        else
        {
            ShowMenu(menu, keepMenuCurrent);
        }
    }    

    public void BackToMainMenu()
    {
        ShowMenu(GameConst.GameMenu.MainMenu);
    }    

    public void LoadLevel(GameConst.SCENE scene)
    {
        // A paused game (timeScale 0) would otherwise stay frozen in the next scene.
        Time.timeScale = 1.0f;

        GameConst.PreviousScene = GameConst.CurrentScene;

        GameConst.CurrentScene = scene;

        // Scenes load by their enum name; any other scene value only updates the scene fields.
        switch (scene)
        {
            case GameConst.SCENE.MainMenu:
                menus.Clear();
                Application.LoadLevel(scene.ToString());
                break;
            case GameConst.SCENE.ActionPhase:
                menus.Clear();
                Application.LoadLevel(scene.ToString());
                break;         
        }
    }    
}
