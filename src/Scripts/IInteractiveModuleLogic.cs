// what GameMaster asks of the module logic of a page (PageManager.ModuleOfTask)
public interface IInteractiveModuleLogic
{
    void PassGameMaster(GameMaster theGameMaster);
    bool Check(bool isCheckPressed, bool playSound);
    void ShowAll(bool isShowAllPressed);
    void ReInstatePlayerSelections();
    bool ShouldCheckReActivate();
    bool hasShowAll();
    void TasksToStopWhenSceneUnloads();
    Modules ReturnModuleType();
}
