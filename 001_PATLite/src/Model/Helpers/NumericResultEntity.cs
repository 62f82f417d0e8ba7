using PATLite.Resources.ExternalHandlers;

namespace PATLite.Model.Helpers
{
    /// <summary>
    /// A value text such as "&lt;0.3 MΩ" read through UnitOperations: its relation sign, its unit
    /// and its value in the base unit.
    /// </summary>
    public class NumericResultEntity
    {
        public NumericResultEntity(string value)
        {
            Value = value ?? string.Empty;
            Symbol = UnitOperations.ParseSymbolFromValue(Value);
            Unit = UnitOperations.ParseUnitFromValue(Value);
            decimal valueSI;
            UnitOperations.ParseToDefaultUnit(Value, out valueSI);
            ValueSI = valueSI;
        }

        public string Value { get; private set; }

        public Symbol Symbol { get; private set; }

        public EnumUnit Unit { get; set; }

        /// <summary>
        /// 0 when the text holds no number.
        /// </summary>
        public decimal ValueSI { get; private set; }
    }
}
