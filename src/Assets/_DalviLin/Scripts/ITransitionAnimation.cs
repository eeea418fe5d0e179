// a page-change animation that SceneTransition plays
public interface ITransitionAnimation
{
    void ExecuteSceneTransitionAnimationEnter();
    void ExecuteSceneTransitionAnimationExit();
    float ReturnLengthOfEnterAnimation();
    void DisableTheAnimation();
}
