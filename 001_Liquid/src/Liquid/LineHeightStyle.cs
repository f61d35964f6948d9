using System.Windows;

namespace Liquid
{
    /// <summary>
    /// 保存行高样式的类
    /// </summary>
    public class LineHeightStyle
    {
        /// <summary>
        /// 保存LineHeight
        /// </summary>
        LineHeight lineHeight;
        /// <summary>
        /// LineHeight，设置行距的属性
        /// </summary>
        public LineHeight LineHeight
        {
            // Defaults to LineHeight.One, the first enum member, until set.
            get { return lineHeight; }
            set { lineHeight = value; }
        }

        /// <summary>
        /// 保存自定义行高的数
        /// </summary>
        double customLineHeight;
        /// <summary>
        /// 自定义行高后指定行高的大小
        /// </summary>
        public double CustomLineHeight
        {
            // Only meaningful when LineHeight is Custom; defaults to 0 and no range is enforced
            // here.
            get { return customLineHeight; }
            set { customLineHeight = value; }
        }
    }
}
