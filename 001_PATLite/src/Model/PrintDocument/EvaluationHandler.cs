/*
 * Turns pass/fail results into the strings "(+)" and "(-)" and back, and judges a measured value
 * against a limit value.
 */
using PATLite.Model.Helpers;
using PATLite.Resources.ExternalHandlers;

namespace PATLite.Model.PrintDocument
{
    public class EvaluationHandler
    {
        public enum ResultTypes { Positive, Negative }
        /// <summary>
        /// Any value other than Positive gives "(-)".
        /// </summary>
        public static string GetStringFromType(ResultTypes type)
        {
            switch (type)
            {
                case ResultTypes.Positive:
                    return "(+)";
                case ResultTypes.Negative:
                    return "(-)";
                default:
                    return "(-)";
            }
        }

        /// <summary>
        /// Any string other than "(+)", including null, gives Negative.
        /// </summary>
        public static ResultTypes GetTypeFromString(string typeString)
        {
            switch (typeString)
            {
                case "(+)":
                    return ResultTypes.Positive;
                case "(-)":
                    return ResultTypes.Negative;
            }
            return ResultTypes.Negative;
        }
        /// <summary>
        /// A "&lt;" limit passes values strictly below it, and any other limit passes values
        /// strictly above it. A value marked with the opposite symbol fails. Example: limit "&lt;"
        /// 2.0, value 1.5 is Positive, 2.0 is Negative.
        /// </summary>
        public static ResultTypes Evaluate(NumericResultEntity value, NumericResultEntity limit)
        {
            ResultTypes result = ResultTypes.Negative;

            

            if (Symbol.LesserThan == limit.Symbol)
            {
                if ((Symbol.GreaterThan != value.Symbol)
                    && (value.ValueSI) < (limit.ValueSI))
                {
                    result = ResultTypes.Positive;
                }
            }
            else
            {
                if ((Symbol.LesserThan != value.Symbol)
                    && (value.ValueSI) > (limit.ValueSI))
                {
                    result = ResultTypes.Positive;
                }
               
            }


            return result;
        }
    }
}
