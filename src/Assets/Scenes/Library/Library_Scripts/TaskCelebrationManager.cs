/*
 * Spawns one random celebration prefab under this object, then moves it to the scene root while
 * keeping its world position.
 */
using UnityEngine;

public class TaskCelebrationManager : MonoBehaviour
{
    public GameObject[] TypesOfCelebrationsAvailable;

    public void StartCelebration()
    {
        GameObject ob = Instantiate(TypesOfCelebrationsAvailable[UnityEngine.Random.Range(0, TypesOfCelebrationsAvailable.Length)], gameObject.transform);

        ob.transform.SetParent(null);
    }

}
