using UnityEngine;

public class TickTheTrueSentencesComponent : MonoBehaviour
{

    public FourStateTickButtonScr fourStateButton; // it connects to there
}
