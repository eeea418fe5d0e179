/*
 * Handles video pages by answering every module query with a fixed value: no check result, no Show
 * All and module type Videos. It keeps no state, since PassGameMaster discards the GameMaster, and
 * Awake, StopSoundCoroutines, StartCelebration and the other hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

    public class VideoLogic : MonoBehaviour, IInteractiveModuleLogic
    {
        public void Awake()
        {
        
        }

    
    
    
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

        public Modules ReturnModuleType()
        {
            return Modules.Videos;
        }

        public void StopSoundCoroutines()
        {
            
        }

        public void PassGameMaster(GameMaster theGameMaster)
        {
            
        }

        public void StartCelebration()
        {
            
        }
    }
