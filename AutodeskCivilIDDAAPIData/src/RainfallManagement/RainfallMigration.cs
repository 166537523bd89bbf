/*
 * Upgrades rainfall data from older data versions to the newest one by running a chain of
 * migrators. Migrators sit in a linked list from newest to oldest, and the constructor checks that
 * each one starts where the next older one ends. A migration finds the migrator whose range covers
 * the data's version and walks toward the head, feeding each output into the next migrator. For
 * stored data the result may be re-imported with overwrite, then migration metadata and the new
 * version are saved to the NOD; for a JSON string the upgraded text is returned.
 */
using Autodesk.Civil.IDDA.API.Data.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{
    /// <summary>
    /// Record saved to the NOD after a stored-data migration: the version steps applied, the start
    /// and finish times, and how many migrators ran.
    /// </summary>
    internal class MigrationMetadata
    {
        public List<(Version from, Version to)> fromTo { get; set; }
        public DateTime start { get; set; }
        public DateTime finish { get; set; }
        public int attempts { get; set; }
    }

    /// <summary>
    /// Accumulates the outcome of MigrateRainfallDataInternal; requiresUpdate ends up true if any
    /// migrator asked for the data to be re-imported.
    /// </summary>
    internal class MigrationResultInternal
    {
        public int attempts { get; set; } = 0;
        public bool requiresUpdate { get; set; } = false;
        public List<(Version from, Version to)> fromTo { get; set; } = new List<(Version from, Version to)>();
        public string rainfallData { get; set; } = string.Empty;
    }

    /// <summary>
    /// provides adding and upgrading rainfall data migrators
    /// </summary>
    public class RainfallMigration : IRainfallMigration
    {
        /// <summary>
        /// Provides export of a rainfall data
        /// </summary>
        private readonly IRainfallExport rainfallExport;

        /// <summary>
        /// Provides import of a rainfall data
        /// </summary>
        private readonly IRainfallImport rainfallImport;

        /// <summary>
        /// Provides access to the session storage keys
        /// </summary>
        private readonly StorageKeys storageKeys;

        /// <summary>
        /// Migrators ordered from the newest to the oldest
        /// </summary>
        private readonly LinkedList<IRainfallMigrationOperation> MigratorList = new LinkedList<IRainfallMigrationOperation>(
            new IRainfallMigrationOperation[]
            {
                new Migrator_2025_09_03_000_To_2026_01_26_000(),
                new Migrator_2025_06_13_000_To_2025_09_03_000(),
                new Migrator_2025_04_24_000_To_2025_06_13_000(),
                new Migrator_2025_02_25_000_To_2025_04_24_000(),
                new Migrator_06_To_2025_02_25_000(),
                new Migrator_0_0_To_0_6()
            });

        /// <summary>
        /// Constructor
        /// </summary>
        public RainfallMigration(IRainfallExport rainfallExport, IRainfallImport rainfallImport, StorageKeys storageKeys)
        {
            this.rainfallExport = rainfallExport;
            this.rainfallImport = rainfallImport;
            this.storageKeys = storageKeys;

            ValidateMigratorList();
        }

        /// <summary>
        /// The head of the list is the newest migrator, so its target is the newest data version
        /// this code handles.
        /// </summary>
        public Version LatestDataVersion => MigratorList.First().To;

        /// <summary>
        /// In this method all non-migrated rainfall sets will be migrated
        /// </summary>
        public void MigrateRainfallData()
        {
            // the start of the migration
            var startTime = DateTime.Now;
            // Compared with the newest version: newer stored data throws, older data is migrated,
            // and data at the same version is left as it is with nothing written.
            var dataVersion = DataVersion.GetLatestDataVersionInNod();

            if (dataVersion > LatestDataVersion)
            {
                throw new RainfallMigrationException($"Plugin RainfallVersion ({LatestDataVersion}) is not compatible with Data PluginVersion ({dataVersion})");
            }
            else if (dataVersion < LatestDataVersion)
            {
                // Exports the current stored sets to JSON so the migrators work on the same text
                // format as a file import.
                var exportData = JsonConvert.SerializeObject(rainfallExport.ExportRainfallSets());

                var migrationResult = MigrateRainfallDataInternal(exportData, dataVersion);
                // Re-imports only when some migrator needs it, passing overwrite so stored data is
                // replaced and hasMigrated so the import does not migrate the text a second time.
                if (migrationResult.requiresUpdate)
                {
                    // Data
                    rainfallImport.ImportRainfallSets(migrationResult.rainfallData, true, true);
                }

                // the end of the migration
                var finishTime = DateTime.Now;
                // Metadata
                SaveMetadataInNod(migrationResult.fromTo, startTime, finishTime, migrationResult.attempts);
                // Version
                SaveLatestDataVersionInNod(LatestDataVersion);
            }
        }

        /// <summary>
        /// Same version check as the stored-data overload, but on the nodVersion inside the JSON
        /// metadata; it returns the upgraded text instead of re-importing it, and text already at
        /// the newest version comes back unchanged.
        /// </summary>
        public string MigrateRainfallData(string rainfallData)
        {
            var dataVersion = JsonConvert.DeserializeObject<RainfallExportFormatBase>(rainfallData)?.metadata;
            if (dataVersion == null)
            {
                throw new RainfallMigrationException("Metadata deserialization error");
            }


            if (dataVersion.nodVersion > LatestDataVersion)
            {
                throw new RainfallMigrationException($"Plugin RainfallVersion ({LatestDataVersion}) is not compatible with Data PluginVersion ({dataVersion.nodVersion})");
            }
            else if (dataVersion.nodVersion < LatestDataVersion)
            {
                var migrationResult = MigrateRainfallDataInternal(rainfallData, dataVersion.nodVersion);
                return migrationResult.rainfallData;
            }
            else
            {
                return rainfallData;
            }
        }

        /// <summary>
        /// Example: with the six listed migrators, data in the second-oldest migrator's range
        /// selects that entry, and the loops apply it and the four newer ones, so attempts is 5 and
        /// fromTo holds five pairs ending at LatestDataVersion. The version must fall inside some
        /// migrator's range, From inclusive and To exclusive, or First throws before anything runs.
        /// </summary>
        private MigrationResultInternal MigrateRainfallDataInternal(string rainfallData, Version dataVersion)
        {
            var result = new MigrationResultInternal() { rainfallData = rainfallData };
            // Find the applicable migrator
            var migratorListItem = MigratorList.Find(MigratorList.First(x => x.From <= dataVersion && x.To > dataVersion));
            if (migratorListItem != null && MigratorList.First != null)
            {
                try
                {
                    // Previous moves toward the head, that is toward newer migrators, and each one
                    // receives the output of the one before; any failure is reported as a single
                    // RainfallMigrationException naming the start and target versions.
                    for (var item = migratorListItem; item != null; item = item.Previous)
                    {
                        var migrationResult = item.Value.Migrate(result.rainfallData);
                        result.rainfallData = migrationResult.rainfallData;
                        result.requiresUpdate = result.requiresUpdate || migrationResult.requiresUpdate;
                    }
                }
                catch (Exception)
                {
                    throw new RainfallMigrationException($"Failed to migrate from version {dataVersion} to {MigratorList.First.Value.To}");
                }

                // Walks the same chain a second time to record each step and to fold in each
                // migrator's RequireUpdate flag; a null From or To is recorded as the starting
                // version.
                do
                {
                    result.fromTo.Add((migratorListItem.Value.From ?? dataVersion, migratorListItem.Value.To ?? dataVersion));
                    result.requiresUpdate = result.requiresUpdate || migratorListItem.Value.RequireUpdate;
                    // move toward the beginning of the list
                    migratorListItem = migratorListItem.Previous;
                    result.attempts++;
                } while (migratorListItem != null);
            }
            return result;
        }

        /// <summary>
        /// Saves incremented version in the NOD
        /// </summary>
        private void SaveLatestDataVersionInNod(Version version)
        {
            DatabaseUtils.WithTransactionVoid(() =>
            {
                DatabaseUtils.SaveDataToNod(version.ToString(), storageKeys.GetNodVersionKey());
            });
        }

        /// <summary>
        /// Saves in the transaction the latest migration version
        /// </summary>
        public void SaveLatestDataVersionInNod()
        {
            DatabaseUtils.WithTransactionVoid(() =>
            {
                DatabaseUtils.SaveDataToNod(LatestDataVersion.ToString(), storageKeys.GetNodVersionKey());
            });
        }

        /// <summary>
        /// Saves migration metadata in the NOD
        /// </summary>
        private void SaveMetadataInNod(List<(Version from, Version to)> fromTo, DateTime start, DateTime finish, int attempts)
        {
            var metadata = new MigrationMetadata()
            {
                fromTo = fromTo,
                start = start,
                finish = finish,
                attempts = attempts
            };

            DatabaseUtils.WithTransactionVoid(() =>
            {
                DatabaseUtils.SaveDataToNod(metadata, storageKeys.GetNodMetadataKey());
            });
        }

        /// <summary>
        /// Walks from the oldest migrator toward the newest. Each newer migrator must start at the
        /// older one's target and end above it, so the chain has no gaps and versions only
        /// increase; otherwise the constructor throws.
        /// </summary>
        private void ValidateMigratorList()
        {
            var migratorItem = MigratorList.Last;
            while (migratorItem?.Previous != null)
            {
                if (migratorItem.Previous.Value.From != migratorItem.Value.To || migratorItem.Value.To >= migratorItem.Previous.Value.To)
                {
                    throw new RainfallMigrationException($"Migrator list is not properly linked: Current {{ {migratorItem.Value.From}, {migratorItem.Value.To} }}; Previous {{ {migratorItem.Previous.Value.From}, {migratorItem.Previous.Value.To} }}");
                }

                migratorItem = migratorItem.Previous;
            }
        }
    }

    /// <summary>
    /// Builds a migration with its own export and import objects and the shared StorageKeys
    /// instance.
    /// </summary>
    public static class RainfallMigrationFactory
    {
        public static IRainfallMigration Create()
        {
            var rainfallExport = RainfallExportFactory.Create();
            var rainfallImport = RainfallImportFactory.Create();
            return new RainfallMigration(rainfallExport, rainfallImport, StorageKeys.Instance);
        }
    }
}
