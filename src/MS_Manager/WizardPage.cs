using System.Windows.Controls;

namespace MS_Manager
{
    /// <summary>
    /// Страница мастера конфигурации
    /// </summary>
    public class WizardPage : UserControl
    {
        public WizardData Data { get; set; }

        /// <summary>
        /// WizardWindow calls this each time the page is shown.
        /// </summary>
        public virtual void SetData(WizardData data)
        {
            Data = data;
        }
    }
}
