/*
 * Defines the line-spacing choices and a settings holder for scrolling behaviour. Each property
 * reads and writes its own backing field with no checks, defaults or events, so a value stays as
 * the caller last set it until other code reads it.
 */
using System.Windows;
using System.Windows.Browser;

namespace Liquid
{
    /// <summary>
    /// 行距的类型
    /// </summary>
    public enum LineHeight
    {
        One,
        OneHelf,
        Two,
        TwoHelf,
        Three,
        /// <summary>
        /// Choosing Custom means the spacing comes from a separate number, such as
        /// LineHeightStyle.CustomLineHeight.
        /// </summary>
        Custom
    }
    /// <summary>
    /// 用于保存ScrollViewer的各项配置
    /// </summary>
    public class ScrollViewerSetting
    {
        bool isAutoScroll;
        /// <summary>
        /// 是否启用自动滚动功能
        /// </summary>
        public bool IsAutoScroll
        {
            get { return isAutoScroll; }
            set { isAutoScroll = value; }
        }

        bool isAutoRoll;
        /// <summary>
        /// 是否启用自动阅览
        /// </summary>
        public bool IsAutoRoll
        {
            get { return isAutoRoll; }
            set { isAutoRoll = value; }
        }
        /// <summary>
        /// 滚动的状态，包括开始和暂停两种状态。
        /// </summary>
        string rollState;
        /// <summary>
        /// Held as free text, so nothing limits it to the start and pause states described; any
        /// string, null included, is stored.
        /// </summary>
        public string RollState
        {
            get { return rollState; }
            set { rollState = value; }
        }
        /// <summary>
        /// 滚动一次需要的时间。
        /// </summary>
        int rollTime;
        /// <summary>
        /// No unit or range check applies, so zero or negative values are kept as given.
        /// </summary>
        public int RollTime
        {
            get { return rollTime; }
            set { rollTime = value; }
        }
        double speed;
        /// <summary>
        /// 滚动的速度。
        /// </summary>
        public double Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        double rollMinute;
        /// <summary>
        /// 多少分钟滚动一行。
        /// </summary>
        public double RollMinute
        {
            get { return rollMinute; }
            set { rollMinute = value; }
        }
        /// <summary>
        /// 自动滚动结束后不做任何动作
        /// </summary>
        bool doNothingAfterRoll;
        /// <summary>
        /// Set independently of DoHideAfterRoll; nothing here stops both flags being true at once.
        /// </summary>
        public bool DoNothingAfterRoll
        {
            get { return doNothingAfterRoll; }
            set { doNothingAfterRoll = value; }
        }
        /// <summary>
        /// 滚动结束后，某个控件显示，某个控件隐藏
        /// </summary>
        bool doHideAfterRoll;
        /// <summary>
        /// 滚动结束后，某个控件显示，某个控件隐藏
        /// </summary>
        public bool DoHideAfterRoll
        {
            get { return doHideAfterRoll; }
            set { doHideAfterRoll = value; }
        }

        /// <summary>
        /// Typed as object, so any value is accepted and readers must cast it to the element type
        /// they expect.
        /// </summary>
        object afterActionShowAndHideElement;
        /// <summary>
        /// 滚动后实现控件显示和隐藏
        /// </summary>
        public object AfterActionShowAndHideElement
        {
            get { return afterActionShowAndHideElement; }
            set { afterActionShowAndHideElement = value; }
        }

        /// <summary>
        /// Also typed as object, so it holds whatever link value is assigned, with no conversion.
        /// </summary>
        object afterActionLink;
        /// <summary>
        /// 滚动后实现链接
        /// </summary>
        public object AfterActionLink
        {
            get { return afterActionLink; }
            set { afterActionLink = value; }
        }
    }
}
