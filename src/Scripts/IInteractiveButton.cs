// the toolbar's buttons and toggles as GameMaster and the modules drive them
public interface IInteractiveButton
{
    bool isToggleOn();
    bool isActive();
    void TurnOnButton();
    void TurnOffButton();
    void ActivateOrDeactivateButton();
    void Complain();
}
