/*
 * Handles the main menu by giving a fixed answer to every module query: no check result, no Show
 * All, no reactivation of the check button and module type MainMenu. PassGameMaster keeps nothing.
 */
using UnityEngine;
using UnityEngine.UI;

     public class MainMenuLogic : MonoBehaviour, IInteractiveModuleLogic
    {
        public int LastCanvasOpenend = -1;

        public bool Check(bool isCheckPressed, bool playSound)
        {
            return false;
        }

        public bool hasShowAll()
        {
            return false;
        }

        public void ReInstatePlayerSelections()
        {
            
        }

        public Modules ReturnModuleType()
        {
            return Modules.MainMenu;
        }

        public bool ShouldCheckReActivate()
        {
            return false;
        }

        public void ShowAll(bool isShowAllPressed)
        {
            
        }

        public void TasksToStopWhenSceneUnloads()
        {
            
        }

        public void PassGameMaster(GameMaster gameMaster)
        {
            
        }

        public void StartCelebration()
        {
            
        }
    }
