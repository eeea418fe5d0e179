/*
 * Handles the lesson index with no checking, Show All or restore, and it ignores the GameMaster.
 * On Start it sets the static BookNavigation.goStraightToTent to true when its own
 * goStraightToTent field is true, which is the field's default.
 */
using UnityEngine;
using UnityEngine.UI;

    public class LessonIndexLogic : MonoBehaviour, IInteractiveModuleLogic
    {
        public bool goStraightToTent = true;

        /// <summary>
        /// When the field is false, the static flag keeps whatever value it already had; it is not
        /// set to false.
        /// </summary>
        public void Start()
        {
            if (goStraightToTent)
            {
                BookNavigation.goStraightToTent = true;
            }
    }

    public bool Check(bool isCheckPressed, bool playSound)
        {
            return false;
        }

        public bool hasShowAll()
        {
            return false;
        }

    
    
    
        public void PauseMedia()
    {
        
    }

    public void PlayMedia()
    {
       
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
        return Modules.LessonIndex;
    }

    public void PassGameMaster(GameMaster gameMaster)
    {
        
    }

    public void StartCelebration()
    {
        
    }
}
