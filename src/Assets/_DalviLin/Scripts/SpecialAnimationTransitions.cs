// None (no special animation asked for) is Random: SceneTransition picks one of the random animations (its first child).
// The special ones follow from 1: SceneTransition takes child (value - 1) of its second child.
public enum SpecialAnimationTransitions
{
    None,
    Random = None,
    Curtains,
    BookTypeSwitch
}
