/*
 * Shows the state of one database in a WPF panel and runs maintenance actions on it. Init wires a
 * database provider and a server provider, builds one button per migration, then fills the version
 * marks and the statistics labels. UpdateVersion marks the migration matching the stored database
 * version as current and the newest migration the server executable supports as required; the
 * update button is enabled only when the required one lies after the current one. The create,
 * delete, load and migrate handlers first refuse to act while the server executable is running,
 * and handlers that change the database call Update afterwards to refresh the display.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SharpLib;

namespace MS_Manager {

/// <summary>
/// Окно базы данных
/// </summary>
public partial class DatabaseControl : UserControl {

    #region Вспомогательные

    /// <summary>
    /// Write-only display properties: each setter routes through SetTextLabelValue, so an invalid
    /// value shows a placeholder instead of the value.
    /// </summary>
    public string BaseName {
        set { SetTextLabelValue(PART_labelBaseName, value); }
    }

    public string BaseSize {
        set { SetTextLabelValue(PART_labelBaseSize, value); }
    }

    public int CountObjects {
        set { SetTextLabelValue(PART_labelCountObjects, value.ToStringEx()); }
    }

    public int CountDevices {
        set { SetTextLabelValue(PART_labelCountDevices, value.ToStringEx()); }
    }

    /// <summary>
    /// Title of the migration marked current, or an empty string while no button matched the
    /// database version.
    /// </summary>
    public string CurrentVersion {
        get { return (_indexCurrent != -1) ? _buttons[_indexCurrent].Title : ""; }
    }

    public string RequireVersion {
        get { return (_indexRequire != -1) ? _buttons[_indexRequire].Title : ""; }
    }

    #endregion

    #region Поля

    /// <summary>
    /// One button per entry of _provider.Migrations, in the same order, so a button's Index is also
    /// its position here and in Migrations.
    /// </summary>
    List<MigrationButtonControl> _buttons;

    AlmeviaDbProvider     _provider;
    AlmeviaAppProvider    _serverProvider;

    /// <summary>
    /// Positions of the current and required migration buttons; -1 means not determined.
    /// UpdateVersion resets both before each re-evaluation.
    /// </summary>
    int _indexCurrent;
    int _indexRequire;

    #endregion

    #region Конструктор

    public DatabaseControl() {
        InitializeComponent();
        _buttons = new List<MigrationButtonControl>();
    }

    #endregion

    #region Приватные методы

    void ClearWarnings() {
        PART_stackPanelWarnings.Children.Clear();
        PART_stackPanelWarnings.Visibility = System.Windows.Visibility.Collapsed;
    }

    /// <summary>
    /// Resets the marks on every migration button so that stale current or required marks do not
    /// survive a refresh.
    /// </summary>
    void ClearButton() {
        foreach (var button in _buttons) {
            button.SetDisable();
        }
    }

    void AddWarning(string text) {
        var label   = new Label();
        label.Content = "Внимание: " + text;
        label.Foreground = Brushes.Red;
        label.Margin = new Thickness(2);

        PART_stackPanelWarnings.Visibility = System.Windows.Visibility.Visible;
        PART_stackPanelWarnings.Children.Add(label);
    }

    /// <summary>
    /// Marks the first button whose title equals the version, then recomputes the update button.
    /// With current at index 1 and required at index 3, 3 &gt; 1 enables it; equal indexes or
    /// either index at -1 leave it disabled.
    /// </summary>
    void SetButtonsVersion(string version, bool current) {
        foreach (var button in _buttons) {
            if (button.Title == version) {
                if (current) {
                    button.SetCurrent(true);
                    _indexCurrent = button.Index;
                }
                else {
                    button.SetRequire(true);
                    _indexRequire = button.Index;
                }

                break;
            }
        }

        PART_buttonUpdate.IsEnabled = false;

        if (_indexCurrent != -1 && _indexRequire != -1 && _indexRequire > _indexCurrent) {
            PART_buttonUpdate.IsEnabled = true;
        }
    }

    /// <summary>
    /// Values failing IsValid are shown as a normal-weight placeholder; valid values are shown in
    /// bold.
    /// </summary>
    void SetTextLabelValue(TextLabel label, string value) {
        if (value.IsValid()) {
            label.Text = value;
            label.FontWeight = FontWeights.Bold;
        }
        else {
            label.Content = "отсутствует";
            label.FontWeight = FontWeights.Normal;
        }
    }

    #endregion

    #region Методы

    /// <summary>
    /// Both providers must be initialised before anything reads versions, migrations or statistics.
    /// The buttons must exist before UpdateVersion, which searches them by title.
    /// </summary>
    public void Init(AlmeviaDbProvider provider, AlmeviaAppProvider serverProvider) {
        _provider = provider;
        _serverProvider = serverProvider;

        _provider.Init();
        _serverProvider.Init();

        BaseName = _provider.Database.BaseName;

        InitButtons();
        UpdateHistory();
        UpdateVersion();
        UpdateStats();
    }

    /// <summary>
    /// Index counts up from 0 in migration order, matching the list positions that
    /// SetButtonsVersion compares.
    /// </summary>
    private void InitButtons() {
        int index = 0;
        
        foreach (var migration in _provider.Migrations) {
            var button = new MigrationButtonControl();
            button.Margin = new Thickness(5);
            button.Title = migration.BaseVersion;
            button.Index = index++;
            _buttons.Add(button);

            PART_stackPanelMigration.Children.Add(button);
        }
    }

    private void UpdateHistory() {
    }

    /// <summary>
    /// The indexes are reset only after the buttons are cleared, so a version missing from the
    /// buttons leaves its index at -1 and its warning still shows.
    /// </summary>
    private void UpdateVersion() {
        ClearWarnings();
        ClearButton();

        _indexCurrent = -1;
        _indexRequire = -1;

        string dbVersion = _provider.MgsVersion;
        string srVersion = _serverProvider.Version;

        if (dbVersion.IsValid()) {
            SetButtonsVersion(dbVersion, true);
        }
		else {
            AddWarning("Версия базы не определена. Возможно отсутствует база данных");
		}

        // Picks the last migration whose server version does not exceed the running server's
        // version. For server version 1.5 and migration server versions 1.0, 1.2 and 2.0, index
        // ends at 1. If every migration is newer, index stays 0 and the first migration is chosen.
        if (srVersion.IsValid()) {
            var version = new ModuleVersion(srVersion);
            int index = 0;

            for (int i = 0; i < _provider.Migrations.Count; i++) {
                var migVersion = new ModuleVersion(_provider.Migrations[i].ServerVersion);

                if (version >= migVersion) {
                    index = i;
                }
            }

            SetButtonsVersion(_provider.Migrations[index].BaseVersion, false);
        }
        else {
            AddWarning("Версия сервера не определена. Возможно отсутствует exe-файл в каталоге программы");
        }
    }

    private void UpdateStats() {
        // The second argument to FileSizeToString is passed as 1000.
        BaseSize = Conv.FileSizeToString(_provider.MgsSize, 1000);
        CountObjects = _provider.ObjectsCount;
        CountDevices = _provider.DevicesCount;
    }

    private void Update() {
        UpdateVersion();
        UpdateStats();
    }

    #endregion

    #region Обработчики событий

    private void ButtonCreateClick(object sender, RoutedEventArgs e) {
        // A fresh server-type provider is built only to learn the executable's file name for the
        // running check.
        var provider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);

        if (Files.IsRun(provider.FileName)) {
            WindowMessageBox.ShowWarning("Сервер не остановлен, создание базы отменено");
            return;
        }

        if (WindowMessageBox.ShowQuestion("Вы уверены, что хотите создать новую базу")) {
            // The new database is created at the required version, which is an empty string if the
            // server version could not be determined.
            _provider.CreateDatabase(RequireVersion);

            Update();
        }
    }

    private void ButtonDeleteClick(object sender, RoutedEventArgs e) {
        var provider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);

        if (Files.IsRun(provider.FileName)) {
            WindowMessageBox.ShowWarning("Сервер не остановлен, удаление базы отменено");
            return;
        }

        if (WindowMessageBox.ShowQuestion("Вы уверены, что хотите удалить текущую базу")) {
            _provider.DeleteDatabase();
        }

        // The display is refreshed even when the user declines the deletion.
        Update();
    }

    private void ButtonCleanupOldClick(object sender, RoutedEventArgs e) {
        // The choices are fixed labels; each maps below to a PostgreSQL interval literal that is
        // spliced into the DELETE statements. Cancelling the dialog leaves period empty, which
        // skips all work.
        var window = new WindowPromt("Удалить все события старше, чем", true);

        window.PART_comboBox.Items.Add("1 мес.");
        window.PART_comboBox.Items.Add("3 мес.");
        window.PART_comboBox.Items.Add("6 мес.");
        window.PART_comboBox.Items.Add("1 год");
        window.PART_comboBox.Items.Add("2 года");
        window.PART_comboBox.Items.Add("3 года");

        window.PART_comboBox.SelectedValue = "1 год";

        string period = "";

        if (window.ShowDialog() == true) {
            if (window.PART_comboBox.Text == "1 мес.") period = "1 month";
            else if (window.PART_comboBox.Text == "3 мес.") period = "3 months";
            else if (window.PART_comboBox.Text == "6 мес.") period = "6 months";
            else if (window.PART_comboBox.Text == "1 год") period = "1 year";
            else if (window.PART_comboBox.Text == "2 года") period = "2 years";
            else if (window.PART_comboBox.Text == "3 года") period = "3 years";
        }

        if (period != "" && WindowMessageBox.ShowQuestion("Это действие может занять несколько десятков минут и его нельзя отменить, рекомендуется сделать резервную копию базы перед тем как продолжать. Начать удаление?")) {
            // Six statements run in order: delete old events, delete old signal levels, VACUUM
            // FULL ANALYZE both tables, then REINDEX both. Each step runs only if the previous one
            // succeeded, so the first failure shows its error and stops the chain. Every call
            // passes 3600 * 3 = 10800 as its limit.
            bool result = _provider.Database.ExecuteScriptTO("DELETE FROM event WHERE event_time < NOW() - INTERVAL '" + period + "'", 3600 * 3);

            if (!result) {
                WindowMessageBox.ShowError("Ошибка удаления событий объектов\r\n" + _provider.Database.LastError);
            }

            if (result) {
                WindowMessageBox.ShowInformation("Удаление событий объектов завершено, будут удалены так же уровни сигналов");

                result = _provider.Database.ExecuteScriptTO("DELETE FROM deviceinfo WHERE create_time < NOW() - INTERVAL '" + period + "'", 3600 * 3);

                if (!result) {
                    WindowMessageBox.ShowError("Ошибка удаления уровней сигналов\r\n" + _provider.Database.LastError);
                }
            }

            if (result) {
                WindowMessageBox.ShowInformation("Удаление уровней сигналов завершено, будет выполнено сжатие событий объектов");

                result = _provider.Database.ExecuteScriptTO("VACUUM FULL ANALYZE event", 3600 * 3);

                if (!result) {
                    WindowMessageBox.ShowError("Ошибка сжатия таблицы событий объектов\r\n" + _provider.Database.LastError);
                }
            }

            if (result) {
                WindowMessageBox.ShowInformation("Сжатие событий объектов завершено, будет выполнено сжатие уровней сигналов");

                result = _provider.Database.ExecuteScriptTO("VACUUM FULL ANALYZE deviceinfo", 3600 * 3);

                if (!result) {
                    WindowMessageBox.ShowError("Ошибка сжатия таблицы уровней сигналов\r\n" + _provider.Database.LastError);
                }
            }

            if (result) {
                WindowMessageBox.ShowInformation("Сжатие таблицы уровней сигналов завершено, будет выполнена переиндексация событий объектов");

                result = _provider.Database.ExecuteScriptTO("REINDEX TABLE event", 3600 * 3);

                if (!result) {
                    WindowMessageBox.ShowError("Ошибка переиндексации событий объектов\r\n" + _provider.Database.LastError);
                }
            }

            if (result) {
                WindowMessageBox.ShowInformation("Переиндексация событий объектов завершена, будет выполнена переиндексация уровней сигналов");

                result = _provider.Database.ExecuteScriptTO("REINDEX TABLE deviceinfo", 3600 * 3);

                if (!result) {
                    WindowMessageBox.ShowError("Ошибка переиндексации уровней сигналов\r\n" + _provider.Database.LastError);
                }
            }

            if (result) {
                // The provider's stored database info is refreshed only after all six steps
                // succeed.
                _provider.UpdateDatabaseInfo();
            }
        }

        // Runs whether or not the cleanup ran or succeeded, so the sizes and counts reflect the
        // current state.
        Update();
    }

    private void ButtonLoadClick(object sender, RoutedEventArgs e) {
        var provider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);

        if (Files.IsRun(provider.FileName)) {
            WindowMessageBox.ShowWarning("Сервер не остановлен, загрузка базы отменена");
            return;
        }

        // Unlike create and delete, restore asks no confirmation here.
        _provider.RestoreDatabase();
        Update();
    }

    private void ButtonSaveClick(object sender, RoutedEventArgs e) {
        // Backup has no running-server check.
        _provider.BackupDatabase();
    }

    private void ButtonUpdateClick(object sender, RoutedEventArgs e) {
        var provider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);

        if (Files.IsRun(provider.FileName)) {
            WindowMessageBox.ShowWarning("Сервер не остановлен, миграция базы отменена");
            return;
        }

        if (WindowMessageBox.ShowQuestion("Будет выполнена миграция базы данных до более новой версии. Продолжить?")) {
            // Migrates from the current mark to the required mark. The button is enabled only when
            // required lies after current, which SetButtonsVersion enforces.
            _provider.ExecuteMigrations(CurrentVersion, RequireVersion);
            Update();
        }
    }

    /// <summary>
    /// Repeats the version and statistics refresh every time the control is loaded; the buttons are
    /// not rebuilt.
    /// </summary>
    private void UserControl_Loaded(object sender, RoutedEventArgs e) {
        UpdateVersion();
        UpdateStats();
    }

    #endregion
}
}
