/*
 * Runs site scenarios against a database created at version 1.1 and seeded by the constructor with
 * one group, two devices and two sites. LoadRows rebuilds the grid rows the same way the site list
 * does, and the other tests reload through it after saving so they check stored values rather than
 * in-memory ones. Each test gets a freshly seeded database, so they share no state.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Mirevel.Pcn;
using SharpLib;
using Xunit;

namespace MS_Manager.Tests
{
    public class ObjectsTests : TestDatabase
    {
        public ObjectsTests() : base("1.1")
        {
            // Site 5 links to group 1 and device 1. Site 7 has group_id 0, which matches no group,
            // and its settings text is the only one holding a SubLabel.
            Sql("INSERT INTO groups (id, name) VALUES (1, 'Группа');" +
                "INSERT INTO devices (id, serial, typ) VALUES (1, 1001, 1), (2, 1002, 1000);" +
                "INSERT INTO objects (number, name, group_id, device_id, razdel, settings) VALUES " +
                "(5, 'Склад', 1, 1, 2, ''), (7, 'Офис', 0, 2, 3, 'SubLabel=12')");
        }

        /// <summary>
        /// As ObjectsControl.FillListView joins them.
        /// </summary>
        List<ObjectsControlItem> LoadRows()
        {
            Provider.Objects.Load();
            Provider.Devices.Load();
            Provider.Groups.Load();

            // SingleOrDefault gives null for an id with no match, such as group 0 for site 7, and
            // throws if two devices or groups share an id.
            return Provider.Objects.Items.Select(o => new ObjectsControlItem(o,
                Provider.Devices.Items.SingleOrDefault(x => x.Id == o.DeviceId),
                Provider.Groups.Items.SingleOrDefault(x => x.Id == o.GroupId))).ToList();
        }

        [Fact]
        public void SitesLoadWithDevicesAndGroups()
        {
            var rows = LoadRows();

            // Rows are indexed on the assumption that Load returns sites in insert order. The
            // device type texts are the expected labels for typ 1 and typ 1000.
            Assert.Equal(new[] { "5", "Склад", "Группа", "2", "1001", "A8-01" },
                         new[] { rows[0].Number, rows[0].Name, rows[0].Group, rows[0].Razdel, rows[0].Device, rows[0].DeviceTyp });
            // The second site's number is expected to display as "12.3", not its raw 7, and its
            // missing group shows as an empty string.
            Assert.Equal(new[] { "12.3", "", "1002", "Мираж" },
                         new[] { rows[1].Number, rows[1].Group, rows[1].Device, rows[1].DeviceTyp });
        }

        [Fact]
        public void CheckClearsDanglingReference()
        {
            // Group 99 does not exist while device 1 does, so this site has exactly one dangling
            // reference.
            Sql("INSERT INTO objects (number, group_id, device_id) VALUES (9, 99, 1)");

            string err = "";
            Assert.True(Provider.ExecuteCommandCheckObj(ref err), err);
            // Three sites are checked and one is fixed. Site 7's group_id 0 is not counted as a
            // fault, so 0 acts as "no group".
            Assert.Equal("Проверено объектов: 3, исправлено: 1", err);

            Provider.Objects.Load();
            var site = Provider.Objects.Items.Single(x => x.Number == 9);
            Assert.Equal(0, site.GroupId);
            Assert.Equal(1, site.DeviceId);
        }

        [Fact]
        public void SettingsSurviveSaveAndReload()
        {
            // timer += 10 gives the first site 40 and the second 50, so the online timer is the
            // one value the two sites do not share.
            int timer = 30;
            foreach (var row in LoadRows())
            {
                var s = row.ObjectItem.Settings;
                s.SetUseChannel(AlmeviaChannelTyp.Gprs_1, true);
                s.SetTimerIndChannel(AlmeviaChannelTyp.Eth, 15);
                s.SetTimerFaultChannel(AlmeviaChannelTyp.Gprs_2, 60);
                s.SetCidSenders("a b");
                s.SetGeoLat("55.75");
                s.SetVisiGbr(false);
                s.SetTimerOnline(timer += 10);
                Assert.True(row.ObjectItem.Save(), Provider.Database.LastError);
            }

            var rows = LoadRows();
            var useGprs1 = new SharedValue<bool?>();
            var ethInd = new SharedValue<int?>();
            var online = new SharedValue<int?>();
            var senders = new SharedValue<string>();
            foreach (var row in rows)
            {
                useGprs1.AddValue(row.ObjectItem.Settings.GetUseChannel(AlmeviaChannelTyp.Gprs_1));
                ethInd.AddValue(row.ObjectItem.Settings.GetTimerIndChannel(AlmeviaChannelTyp.Eth));
                online.AddValue(row.ObjectItem.Settings.GetTimerOnline());
                senders.AddValue(row.ObjectItem.Settings.GetCidSenders());
            }
            // SharedValue reports the common value when every added value is equal.
            Assert.Equal(true, useGprs1.Value);
            Assert.Equal(15, ethInd.Value);
            Assert.Equal("a b", senders.Value);
            // For the online timer the values 40 and 50 differ, so IsChanged is set and Value is
            // null.
            Assert.True(online.IsChanged);
            Assert.Null(online.Value);

            var settings = rows[1].ObjectItem.Settings;
            Assert.Equal(60, settings.GetTimerFaultChannel(AlmeviaChannelTyp.Gprs_2));
            Assert.Equal("55.75", settings.GetGeoLat());
            Assert.Equal(false, settings.GetVisiGbr());
            // Saving the other settings kept the SubLabel=12 seeded in the settings text.
            Assert.Equal("12", settings.GetSubLabel());
            Assert.Null(settings.GetTimerIndChannel(AlmeviaChannelTyp.Gprs_1));
            Assert.Null(settings.GetTimerLink());
            // The first site was seeded with empty settings, so its SubLabel reads back as "-1".
            Assert.Equal("-1", rows[0].ObjectItem.Settings.GetSubLabel());
        }

        [Fact]
        public void ExportWritesEachPlan()
        {
            Provider.Objects.Load();
            var site = Provider.Objects.Items[0];
            // The data values use PostgreSQL's hex bytea input form, which is why the string has a
            // doubled backslash.
            Sql("INSERT INTO objectimage (object_id, data) VALUES (" + site.Id + ", '\\xffd8ff01'), (" + site.Id + ", '\\xffd8ff02')");
            string dir = Directory.CreateTempSubdirectory().FullName;

            DataTable dt = Provider.Database.ExecuteGetTable("Select * from objectimage where object_id=" + site.Id);
            string err = "";
            foreach (DataRow row in dt.Rows)
            {
                var plan = new DbPlanItem(row);
                Assert.True(plan.ExportImage(dir, site.Number, ref err), err);
                // Files are named by site number and image row id, and each file must hold exactly
                // the stored bytes.
                Assert.Equal(plan.Data, File.ReadAllBytes(Path.Combine(dir, "5_" + row["id"] + ".jpg")));
            }
            Assert.Equal(2, Directory.GetFiles(dir, "*.jpg").Length);
            Directory.Delete(dir, true);

            // The directory was deleted just above, so export must fail and report an error text
            // instead of throwing.
            Assert.False(new DbPlanItem(dt.Rows[0]).ExportImage(dir, site.Number, ref err));
            Assert.NotEqual("", err);
        }

        [Fact]
        public void SensorsInsertSaveDelete()
        {
            Provider.Objects.Load();
            int id = Provider.Objects.Items[0].Id;
            Assert.Empty(Provider.Sensors.BuildListByObjectId(id, true));

            Assert.NotNull(Provider.Sensors.Insert(id, 1, DbSensorItemTyp.Fire, "Дым"));
            Assert.NotNull(Provider.Sensors.Insert(id, 2, DbSensorItemTyp.Tech, "Вода"));

            // Indexes 0 and 1 rely on the list keeping insert order.
            var sensors = Provider.Sensors.BuildListByObjectId(id, false);
            Assert.Equal(2, sensors.Count);
            sensors[0].Name = "Тепло";
            sensors[0].Typ = DbSensorItemTyp.FireHeat;
            Assert.True(sensors[0].Save(), Provider.Database.LastError);
            Assert.True(Provider.Sensors.Delete(sensors[1]), Provider.Database.LastError);

            // Only the edited sensor should remain, carrying both its new name and its new type.
            var sensor = Assert.Single(Provider.Sensors.BuildListByObjectId(id, false));
            Assert.Equal("Тепло", sensor.Name);
            Assert.Equal(DbSensorItemTyp.FireHeat, sensor.Typ);
        }
    }
}
