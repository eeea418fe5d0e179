// a 3D toolbar icon's reactions
public interface IActionIcons
{
    void Entered();
    void Exit();
    void Pressed();
}
