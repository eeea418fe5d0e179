/*
 * Collects keywords from every IVoiceActions component on the same GameObject, builds one
 * KeywordRecognizer from them in Start, and forwards each recognized phrase to all those
 * components, which decide themselves whether the text concerns them. Listening can run open-ended
 * or in a five-second window driven by a coroutine, and the coroutine field records whether such a
 * window is active so the other listening calls can cancel it. The listening methods need Start to
 * have run first, since the recognizer is created there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Windows.Speech;

public class VoiceRecognition : MonoBehaviour
{
    KeywordRecognizer keywordRecognizer;

    IVoiceActions[] voiceActionScripts;

    IEnumerator fiveSecListeningCoroutine;
    public List<string> AllSceneVoiceWords = new List<string>();

    private void Awake()
    {
        voiceActionScripts = GetComponents<IVoiceActions>();
    }

    private void Start()
    {
        for(int i=0; i<voiceActionScripts.Length;i++)
        {
            AllSceneVoiceWords.AddRange(voiceActionScripts[i].ReturnTheVoiceWords());
        }
        // The keyword set is fixed here, so words added to AllSceneVoiceWords after Start are not
        // recognized.
        keywordRecognizer = new KeywordRecognizer(AllSceneVoiceWords.ToArray(), ConfidenceLevel.Medium);
        keywordRecognizer.OnPhraseRecognized += KeywordRecogniserOnPhraseRecognized;
    }

    private void KeywordRecogniserOnPhraseRecognized(PhraseRecognizedEventArgs args)
    {
        Debug.Log(voiceActionScripts.Length);
        for (int i = 0; i < voiceActionScripts.Length; i++)
        {
            voiceActionScripts[i].ExecuteWordCommands(args.text);
        }
    }

    public void ListenForFiveSeconds()
    {
        if (fiveSecListeningCoroutine != null)
        {
            StopCoroutine(fiveSecListeningCoroutine);
        }
        // StopCoroutine needs the same enumerator instance that was passed to StartCoroutine, so
        // it is kept in the field.
        fiveSecListeningCoroutine = FiveSecListening_coroutine();
        StartCoroutine(fiveSecListeningCoroutine);
    }

    public void StopListening()
    {
        if (fiveSecListeningCoroutine != null)
        {
            StopCoroutine(fiveSecListeningCoroutine);
        }
        keywordRecognizer.Stop();
    }

    public void StartListening()
    {
        if (fiveSecListeningCoroutine != null)
        {
            StopCoroutine(fiveSecListeningCoroutine);
            keywordRecognizer.Stop();
        }

        keywordRecognizer.Start();
    }

    IEnumerator FiveSecListening_coroutine()
    {
        keywordRecognizer.Start();
        yield return new WaitForSeconds(5f);
        keywordRecognizer.Stop();
        // Clearing the field marks the window as finished, so later calls skip stopping a
        // coroutine that has already ended.
        fiveSecListeningCoroutine = null;
        yield return null;

    }

    public void OnDestroy()
    {
        if (keywordRecognizer.IsRunning)
        {
            keywordRecognizer.Stop();
        }
        keywordRecognizer.Dispose();
    }
}
