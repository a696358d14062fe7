using System;

namespace NCharts
{
    /// <summary>
    /// Base for drawable symbols; subclasses set m_type in their constructor and nothing else
    /// changes it.
    /// </summary>
    public abstract class SymbolBase
    {
        // you CAN NOT change this attribute once instanced ...
        protected ESymbolType m_type;
        public ESymbolType Type { get { return m_type; } }

        // stroke thickness
        private float m_stroke = 1.0f;
        public float Stroke
        {
            get { return m_stroke; }
            set { m_stroke = value; }
        }
    }
}
