// the toolbar buttons whose state a module can switch through GameMaster.SwitchButtonState
public enum UIButton
{
    Check
}
