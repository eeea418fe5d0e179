/*
 * Forwards eye-open calls to one shared EyesController, which must be assigned before either
 * method runs.
 */
using UnityEngine;

public static class MainSceneStaticManager 
{
    public static EyesController eyesController;

    public static void EyesWideOpen()
    {
        eyesController.WideOpen();
    }

    public static void EyesNormalOpen()
    {
        eyesController.OpenEyeLids();
    }
}
