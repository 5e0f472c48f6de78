using System;

namespace SollaRix.Services.Gems
{
    /// <summary>
    /// Pairs a duration with a gem price; the meaning of each level depends on the code that reads
    /// a list of these.
    /// </summary>
    public struct GemsPriceLevel
    {
        public TimeSpan TimeSpan;
        public double Price;
    }


    /// <summary>
    /// Both fields are long, so resource amounts and gold prices beyond the int range still fit.
    /// </summary>
    public struct GemsResourcesPriceLevel
    {
        /// <summary>
        /// Кол-во ресурсов последнего уровня
        /// </summary>
        public long Resources;

        /// <summary>
        /// Кол-во золота, взимаемое за последний уровень
        /// </summary>
        public long Price;
    }
}
