// what a scene does with the words VoiceRecognition hears
public interface IVoiceActions
{
    string[] ReturnTheVoiceWords();
    void ExecuteWordCommands(string voiceCommand);
}
