/*
 * Holds the application's current Theme. It builds a default from an embedded resource the first
 * time RuntimeTheme is read, unless SetTheme has already supplied one. OnThemeChanged resets
 * GraphicsUtils and raises ThemeChanged, and SetTheme does not call it.
 */
using System;
using System.Reflection;

namespace GarveRel.Search.Presentation
{
    /// <summary>
    /// 主题服务
    /// </summary>
    public class ThemeService : IPresentationService, IDisposable
    {
        private Theme _runtimeTheme;
        /// <summary>
        /// 获取运行时主题
        /// </summary>
        public Theme RuntimeTheme
        {
            get
            {
                // Double-checked locking: the outer test avoids taking the lock once a theme
                // exists, and the inner test stops two threads from both creating the default.
                if (_runtimeTheme == null)
                {
                    lock (this)
                    {
                        if (_runtimeTheme == null)
                            _runtimeTheme = CreateDefaultTheme();
                    }
                }
                return _runtimeTheme;
            }
        }

        /// <summary>
        /// 创建默认主题
        /// </summary>
        /// <returns></returns>
        private Theme CreateDefaultTheme()
        {
            Theme result = new Theme(string.Empty);

            //从嵌入资源中读取Theme
            using (System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("EditorControlLib.SagePresentationLib.Theme.Theme.config"))
            {
                result.LoadThemeStyles(stream);
            }
            return result;
        }

        public void SetTheme(Theme theme)
        {
            // Replaces the theme outside the lock and raises no ThemeChanged event.
            _runtimeTheme = theme;
        }

        #region IDisposable 成员

        public void Dispose()
        {
        }

        #endregion

        public event System.Action ThemeChanged;
        protected virtual void OnThemeChanged()
        {
            // GraphicsUtils is reset before subscribers are notified, so handlers that repaint do
            // so after the reset.
            GraphicsUtils.Reset();

            if (ThemeChanged != null)
                ThemeChanged();
        }
    }
}
