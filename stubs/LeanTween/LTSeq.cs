// Stand-in for the LeanTween package: a sequence. Each appended tween starts when the previous appended
// tween's time has run (its own delay is replaced, as LeanTween does); append(delay) adds a pause.
public partial class LTSeq
{
    float nextStart;

    public LTSeq append(LTDescr tween)
    {
        tween.setDelay(nextStart);
        nextStart += tween.time;
        return this;
    }

    public LTSeq append(float delay)
    {
        nextStart += delay;
        return this;
    }
}
