namespace PATLite.Resources.ExternalHandlers
{
    /// <summary>
    /// Relation sign in front of a value: "&lt;0.3MΩ" is LesserThan, "&gt;2MΩ" GreaterThan.
    /// </summary>
    public enum Symbol { None, GreaterThan, LesserThan }

    /// <summary>
    /// Units as they end a value text. A name that ends another one (A in VA) must come after it.
    /// </summary>
    public enum EnumUnit { NaN, VA, V, W, A, Ω, Hz, s }

    /// <summary>
    /// SI prefixes; the value is the power of ten. No prefix (NaN) counts as None.
    /// </summary>
    public enum EnumPrefix { n = -9, μ = -6, m = -3, None = 0, NaN = 0, k = 3, M = 6, G = 9 }
}
