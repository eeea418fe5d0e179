// Stand-in for the Coffee.UIEffects package: the effect components keep the values the scripts set;
// nothing is drawn.
namespace Coffee.UIEffects
{
    public partial class UIEffect
    {
        float m_EffectFactor = 1f;

        public float effectFactor
        {
            get { return m_EffectFactor; }
            set { m_EffectFactor = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public partial class UIShiny
    {
        float m_EffectFactor = 0.5f;

        public float effectFactor
        {
            get { return m_EffectFactor; }
            set { m_EffectFactor = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public partial class UIDissolve
    {
        float m_EffectFactor = 0.5f;

        public float effectFactor
        {
            get { return m_EffectFactor; }
            set { m_EffectFactor = System.Math.Clamp(value, 0f, 1f); }
        }
    }

    public partial class UIGradient
    {
        public float rotation { get; set; }
    }
}
