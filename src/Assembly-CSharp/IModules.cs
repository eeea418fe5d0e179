// a module that builds its page content
public interface IModules
{
    void Setup(bool isAutoCreation);
}
