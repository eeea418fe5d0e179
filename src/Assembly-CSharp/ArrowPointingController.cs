/*
 * Fetches the SAMaster on the same object at Awake and holds an ArrowCommands reference.
 */
using UnityEngine;

public class ArrowPointingController : MonoBehaviour
{
    private SAMaster master;
    public ArrowCommands ArrowC;

    private void Awake()
    {
        this.master = this.GetComponent<SAMaster>();
    }

    public void PlayAllPressed()
    {
    }
}
