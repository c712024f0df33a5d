/*
 * Lists object records from the database provider in a sortable list view and runs context-menu
 * and button actions on the selected rows. Init must run first: it records whether the server
 * process is already running, wires the context menu and sorter, and fills the list. Editing and
 * the object check both refuse to run while the server process is running. Once
 * _serverWasRunningAtAppStart is set, they keep refusing, because no shown code clears it.
 * FillListView rebuilds _list from the provider's objects, devices and groups, and the Update
 * button reloads all three from the database first.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SharpLib;

namespace MS_Manager
{
	public partial class ObjectsControl : UserControl
	{
		/// <summary>
		/// Set in Init and used for every load, query and check command, so nothing here works
		/// before Init runs.
		/// </summary>
		private AlmeviaDbProvider _provider;
		private List<ObjectsControlItem> _list;
		private ObjectControlContextMenu _contextMenu;

		/// <summary>
		/// A sticky flag: once the server process is seen running, edit and check stay blocked even
		/// after the process stops.
		/// </summary>
		private bool _serverWasRunningAtAppStart;

		public ObjectsControl()
		{
			InitializeComponent();
		}

		#region Init

		public void Init(AlmeviaDbProvider provider)
		{
			AlmeviaAppProvider serverProvider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);
			if (Files.IsRun(serverProvider.FileName))
			{
				_serverWasRunningAtAppStart = true;
			}

			_provider = provider;

			_contextMenu = new ObjectControlContextMenu();
			_contextMenu.OnClick += OnClickContextMenu;

			PART_listView.Sorter = new ObjectControlItemSorter();
			PART_listView.ContextMenu = _contextMenu;

			// Must come after _provider is assigned, since FillListView loads through it.
			FillListView(true);


			PART_buttonCompare.Visibility = Visibility.Collapsed;
			PART_buttonExportShl.Visibility = Visibility.Collapsed;
		}

		#endregion

		#region Event handler

		#region Context menu

		/// <summary>
		/// Runs the chosen context-menu action on the current selection; unrecognised actions
		/// return without effect.
		/// </summary>
		private void OnClickContextMenu(ObjectsControlAction action)
		{
			IList items = PART_listView.SelectedItems;

			// Every action but SelectAll does nothing when no row is selected.
			if (items.Count == 0 && action != ObjectsControlAction.SelectAll)
			{
				return;
			}

			switch (action)
			{
				case ObjectsControlAction.Edit:
					AlmeviaAppProvider serverProvider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);
					// Either the remembered flag or a live server process blocks editing, and the
					// refusal makes the flag permanent.
					if (_serverWasRunningAtAppStart || Files.IsRun(serverProvider.FileName))
					{
						_serverWasRunningAtAppStart = true;
					    WindowMessageBox.ShowInformation("Завершите работу сервера STEMAX, затем закройте и заново запустите Менеджер для доступа к функции редактирования объектов.");
						return;
					}

					WindowObjectEdit window = new WindowObjectEdit();
					window.Items = items;
					// Only a true dialog result leads to saving; cancelling or closing the window
					// writes nothing to the database.
					bool? res = window.ShowDialog();

					if (res == true)
					{
						bool isOk = true;
						// Checked again because the server may have been started while the dialog
						// was open.
						if (Files.IsRun(serverProvider.FileName))
						{
							WindowMessageBox.ShowWarning("Сервер не остановлен, запись параметров в базу не возможна");
							_serverWasRunningAtAppStart = true;
							return;
						}

						foreach (ObjectsControlItem item in items)
						{
							DbObjectItem objectItem = item.ObjectItem;
							// The &= operator does not short-circuit, so every item is saved even
							// after an earlier save fails; isOk ends false if any one fails.
							isOk &= objectItem.Save();
						}

						if (!isOk)
						{
                            WindowMessageBox.ShowInformation("Ошибка сохранения изменений в базе");
							return;
						}
					}

					break;
				case ObjectsControlAction.SelectAll:
					PART_listView.SelectedAll();
					break;

				case ObjectsControlAction.ExportPlans:
					string dirName = Dialogs.SelectFolder("Укажите папку для экспорта планов объектов", Program.DirName, false);
					if (dirName.IsNotValid())
					{
					    WindowMessageBox.ShowError("Неправильно выбрана папка для экспорта");
						return;
					}

					int errCount = 0;
					int successCount = 0;

					foreach (ObjectsControlItem item in items)
					{
						// One query per selected object; if it returns no table, that object is
						// skipped without counting an error.
						DataTable dt = _provider.Database.ExecuteGetTable("Select * from objectimage where object_id=" + item.ObjectItem.Id);
						if (null == dt)
						{
							continue;
						}

						foreach (DataRow row in dt.Rows)
						{
							DbPlanItem planItem = new DbPlanItem(row);

							string err = "";
							// Rows with empty image data count neither as success nor as error.
							// For example, three plan rows where one is empty and one fails to
							// export give successCount 1 and errCount 1.
							if (planItem.Data.Length != 0)
							{
								if (!planItem.ExportImage(dirName, item.ObjectItem.Number, ref err))
								{
									Tracer.TraceMod(DebugLevel.Error, "Database", 0, "Ошибка экспорта планов объекта: " + err + ", object_id=" + item.ObjectItem.Id);
									++errCount;
								}
								else
								{
									++successCount;
								}
							}
						}
					}

					if (errCount == 0)
					{
					    WindowMessageBox.ShowInformation("Экспорт завершен без ошибок, всего " + successCount + " *.jpg файлов");
					}
					else
					{
					    WindowMessageBox.ShowError("Завершено, " + errCount + " ошибок экспорта, успешно экспортировано " + successCount + " *.jpg файлов");
					}

					break;
				default:
					return;
			}
		}

		#region List view events

		/// <summary>
		/// With isLoadFromDb false, the list is rebuilt from the items already cached in the
		/// provider.
		/// </summary>
		private void FillListView(bool isLoadFromDb)
		{
			if (isLoadFromDb)
			{
				_provider.Objects.Load();
				_provider.Devices.Load();
				_provider.Groups.Load();
			}

			_list = new List<ObjectsControlItem>();

			foreach (DbObjectItem objectItem in _provider.Objects.Items)
			{
				// SingleOrDefault gives null when no group or device has the id and throws when
				// more than one matches, so duplicate ids break the fill.
				DbGroupItem groupItem = _provider.Groups.Items.SingleOrDefault(x => x.Id == objectItem.GroupId);
				DbDeviceItem deviceItem = _provider.Devices.Items.SingleOrDefault(x => x.Id == objectItem.DeviceId);

				ObjectsControlItem item = new ObjectsControlItem(objectItem, deviceItem, groupItem);
				_list.Add(item);
			}

			PART_listView.ItemsSource = _list;

			// Each fill resets the order to ascending on the first column.
			PART_listView.ColumnSort(PART_listView.Columns[0] as ListViewExColumn, ListSortDirection.Ascending);
		}

		#endregion

		private void ButtonUpdateClick(object sender, RoutedEventArgs e)
		{
			FillListView(true);
		}

		private void ButtonCheckClick(object sender, RoutedEventArgs e)
		{
		    if (!WindowMessageBox.ShowQuestion("Перед проверкой убедитесь что вы сохранили резервную копию базы данных.\nПродолжить?"))
			{
				return;
			}
			
			AlmeviaAppProvider serverProvider = new AlmeviaAppProvider(AlmeviaAppProviderTyp.Server);
			if (_serverWasRunningAtAppStart || Files.IsRun(serverProvider.FileName))
			{
				_serverWasRunningAtAppStart = true;
                WindowMessageBox.ShowInformation("Завершите работу сервера STEMAX, затем закройте и заново запустите Менеджер для доступа к функции проверки.");
				return;
			}

			string err = "";
			// err carries the message text for both outcomes, shown as an error on failure and as
			// information on success.
			if (!_provider.ExecuteCommandCheckObj(ref err))
			{
			    WindowMessageBox.ShowError(err);
				return;
			}

            WindowMessageBox.ShowInformation(err);
		}

		private void ButtonCompareClick(object sender, RoutedEventArgs e)
		{

		}

		private void PART_listView_OnDoubleClickItem(object sender, MouseButtonEventArgs e)
		{

		}

		private void ButtonExportShlClick(object sender, RoutedEventArgs e)
		{

		}

		#endregion

		#endregion
	}
}
