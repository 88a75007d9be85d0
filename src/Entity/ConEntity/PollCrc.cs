using System;

namespace MiniDtu_Pro.Entity.ConEntity
{
    /// <summary>
    /// CRC parameters for polling, all stored as strings.
    /// </summary>
    [Serializable]
    public class PollCrc
    {
        /// <summary>
        /// 多项式
        /// </summary>
        public string Polynomial;
        /// <summary>
        /// 初始值
        /// </summary>
        public string InitialValue;
        /// <summary>
        /// 异或值
        /// </summary>
        public string FinalXorValue;
        /// <summary>
        /// 数值反转
        /// </summary>
        public string IsCrcInputReversed;
        /// <summary>
        /// 结果反转
        /// </summary>
        public string IsCrcOutputReversed;

        /// <summary>
        /// All parameters start empty until read or entered.
        /// </summary>
        public PollCrc()
        {
            Polynomial = "";
            InitialValue = "";
            FinalXorValue = "";
            IsCrcInputReversed = "";
            IsCrcOutputReversed = "";
        }
    }
}
