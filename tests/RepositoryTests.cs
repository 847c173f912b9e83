/*
 * Exercises ApplicationUnit's repositories on the shared fixture database. It covers one
 * SaveChanges spanning several repositories, the validation exception, and the generic Add,
 * GetById, GetAll, Count, Update, Detach and Delete. It also covers the newest transmission, pages
 * of transmissions, rows per transmission, and SentFiles.GetBy pairing a reply with its sent file.
 * Every test shares one database, so counts are taken relative to a starting value and keys come
 * from a fresh GUID, which keeps other tests' rows from matching.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using Xunit;
using ZallaDor.Belvirex.DataLayer;
using ZallaDor.Belvirex.DomainClasses;

namespace Tests
{
    [Collection("Database")]
    public class RepositoryTests
    {
        [Fact]
        public void ChangesThroughSeveralRepositoriesAreSavedTogether()
        {
            Transmission transmission = new Transmission { StartDate = DateTime.Now, EndDate = DateTime.Now };
            ToConfirmTransmission toConfirm = new ToConfirmTransmission { TraderId = 5 };
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                unit.Transmissions.Add(transmission);
                unit.ToConfirmTransmissions.Add(toConfirm);
                // Both entities are written by this single SaveChanges. The second unit reads them
                // from the database, not from this context.
                unit.SaveChanges();
            }
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                Assert.NotNull(unit.Transmissions.GetById(transmission.TransmissionId));
                Assert.Equal(5, unit.ToConfirmTransmissions.GetById(toConfirm.TransmissionsToConfirmId).TraderId);
            }
        }

        [Fact]
        public void ValidationFailureIsRethrownWithItsMessages()
        {
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                unit.SentFiles.Add(new SentFile { MRN = new string('X', 41) });
                DbEntityValidationException ex = Assert.Throws<DbEntityValidationException>(() => unit.SaveChanges());
                // EF's own message for this exception carries no field errors, so finding the MRN
                // error text shows that SaveChanges puts the errors into the thrown message.
                Assert.Contains("The validation errors are: The field MRN", ex.Message);
            }
        }

        [Fact]
        public void GenericOperationsKeepTransmissionsToConfirm()
        {
            ToConfirmTransmission first = new ToConfirmTransmission { TraderId = 1, TransmissionId = 10, IgnoreIfExpire = true };
            ToConfirmTransmission second = new ToConfirmTransmission { TraderId = 2, TransmissionId = 20, IgnoreConfirmSuccess = true };
            int count;
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // The count is taken first because other tests add rows to the same table, so
                // later checks compare against it rather than zero.
                count = unit.ToConfirmTransmissions.Count();
                unit.ToConfirmTransmissions.Add(first);
                unit.ToConfirmTransmissions.Add(second);
                unit.SaveChanges();
            }
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                Assert.Equal(count + 2, unit.ToConfirmTransmissions.Count());
                Assert.True(unit.ToConfirmTransmissions.GetById(first.TransmissionsToConfirmId).IgnoreIfExpire);
                Assert.Contains(unit.ToConfirmTransmissions.GetAll(), m => m.TransmissionId == 20 && m.IgnoreConfirmSuccess);
                // The first delete passes a loaded entity and the second only an id, covering both
                // overloads.
                unit.ToConfirmTransmissions.Delete(unit.ToConfirmTransmissions.GetById(first.TransmissionsToConfirmId));
                unit.ToConfirmTransmissions.Delete(second.TransmissionsToConfirmId);
                unit.SaveChanges();
                // Counting after SaveChanges in the same unit sees the two deletes already
                // written.
                Assert.Equal(count, unit.ToConfirmTransmissions.Count());
            }
        }

        [Fact]
        public void UpdateWritesDetachedEntityDetachStopsTrackingDeleteOfMissingIdDoesNothing()
        {
            ToConfirmTransmission stored = new ToConfirmTransmission { TraderId = 1 };
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                unit.ToConfirmTransmissions.Add(stored);
                unit.SaveChanges();
            }
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // This object holds only the id and a new TraderId, and this unit never loaded it.
                // The later read of 2 shows Update writes such a detached object.
                unit.ToConfirmTransmissions.Update(new ToConfirmTransmission { TransmissionsToConfirmId = stored.TransmissionsToConfirmId, TraderId = 2 });
                // No row has the id int.MaxValue, and this Delete is expected to do nothing, so
                // SaveChanges still writes the update.
                unit.ToConfirmTransmissions.Delete(int.MaxValue);
                unit.SaveChanges();
            }
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                ToConfirmTransmission loaded = unit.ToConfirmTransmissions.GetById(stored.TransmissionsToConfirmId);
                Assert.Equal(2, loaded.TraderId);
                // Once detached, the entity is no longer tracked, so setting TraderId to 3 and
                // saving writes nothing, as the next read of 2 shows.
                unit.ToConfirmTransmissions.Detach(loaded);
                loaded.TraderId = 3;
                unit.SaveChanges();
            }
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                Assert.Equal(2, unit.ToConfirmTransmissions.GetById(stored.TransmissionsToConfirmId).TraderId);
            }
        }

        [Fact]
        public void LastTransmissionIsReadBackWithItsFourCollections()
        {
            // Record saves a transmission with one row of each kind. As the newest, both
            // GetLastTransmissionId and GetLastTransmission should return it.
            int transmissionId = DatabaseFixture.Record(DateTime.Now);
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                Assert.Equal(transmissionId, unit.Transmissions.GetLastTransmissionId());
                Transmission last = unit.Transmissions.GetLastTransmission();
                // Single checks each collection came back loaded with exactly the one row Record
                // added.
                Assert.Equal("sent.xml", last.SentFiles.Single().FileName);
                Assert.Equal("sent error", last.SentFilesErrors.Single().Message);
                Assert.Equal("received.xml", last.ReceivedFiles.Single().OriginalFileName);
                Assert.Equal("received error", last.ReceivedFilesErrors.Single().Subject);
            }
        }

        [Fact]
        public void TransmissionsArePagedNewestFirst()
        {
            int[] ids = { DatabaseFixture.Record(DateTime.Now), DatabaseFixture.Record(DateTime.Now), DatabaseFixture.Record(DateTime.Now) };
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // Three transmissions are recorded in order. Page 0 of size 2 is expected to hold
                // the last two, newest first.
                Assert.Equal(new[] { ids[2], ids[1] }, unit.Transmissions.GetTransmissionsPage(0, 2).Select(m => m.TransmissionId).ToArray());
                Transmission secondPageFirst = unit.Transmissions.GetTransmissionsPage(1, 2).First();
                Assert.Equal(ids[0], secondPageFirst.TransmissionId);
                // A paged transmission comes with its SentFiles loaded, holding the one file
                // Record added.
                Assert.Single(secondPageFirst.SentFiles);
            }
        }

        [Fact]
        public void RowsAreListedByTransmission()
        {
            int transmissionId = DatabaseFixture.Record(DateTime.Now);
            // A second transmission with identical rows shows GetByTransmissionID returns only the
            // given transmission's rows.
            DatabaseFixture.Record(DateTime.Now);
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                Assert.Equal("sent.xml", unit.SentFiles.GetByTransmissionID(transmissionId).Single().FileName);
                Assert.Equal("sent error", unit.SentFilesErrors.GetByTransmissionID(transmissionId).Single().Message);
                Assert.Equal("received.xml", unit.ReceivedFiles.GetByTransmissionID(transmissionId).Single().OriginalFileName);
                Assert.Equal("received error", unit.ReceivedFilesErrors.GetByTransmissionID(transmissionId).Single().Subject);
            }
        }

        /// <summary>
        /// Each call saves its files under a new transmission in a unit of its own, added after any
        /// earlier call's.
        /// </summary>
        private static void RecordSentFiles(params SentFile[] sentFiles)
        {
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                unit.Transmissions.Add(new Transmission { StartDate = DateTime.Now, EndDate = DateTime.Now, SentFiles = new List<SentFile>(sentFiles) });
                unit.SaveChanges();
            }
        }

        [Fact]
        public void SentFileForReceivedMessageIsFoundByVanGuidScenareThenMrnThenLrn()
        {
            // The 20-character GUID key keeps these rows apart from other tests'. With an M or L
            // prefix it stays within the 40-character MRN and LRN caps.
            string key = Guid.NewGuid().ToString("N").Substring(0, 20);
            RecordSentFiles(
                new SentFile { FileName = "van", VANGuidScenare = key, MRN = "M" + key, LRN = "L" + key },
                new SentFile { FileName = "mrn", MRN = "M" + key },
                new SentFile { FileName = "lrn", LRN = "L" + key });
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // A VANGuidScenare match wins even though the MRN and LRN arguments also match
                // other rows.
                Assert.Equal("van", unit.SentFiles.GetBy("L" + key, "M" + key, key).FileName);
                // With an unknown VANGuidScenare, the MRN fallback is used. The van file shares
                // this MRN but has a VANGuidScenare, so the mrn file is expected.
                Assert.Equal("mrn", unit.SentFiles.GetBy("L" + key, "M" + key, "new").FileName);
                // An empty MRN leaves the LRN fallback, which again picks the file without a
                // VANGuidScenare.
                Assert.Equal("lrn", unit.SentFiles.GetBy("L" + key, "", "new").FileName);
            }
        }

        [Fact]
        public void MrnAndLrnFallbacksSkipFilesWithVanGuidScenareAndPickNewestTransmission()
        {
            string key = Guid.NewGuid().ToString("N").Substring(0, 20);
            RecordSentFiles(new SentFile { FileName = "older", MRN = "M" + key }, new SentFile { FileName = "answered", LRN = "L" + key, VANGuidScenare = "V" + key });
            // The second call puts the newer MRN match in a later transmission than the older one.
            RecordSentFiles(new SentFile { FileName = "newer", MRN = "M" + key });
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // Both files carry this MRN and neither has a VANGuidScenare, so the newer
                // transmission's file is expected.
                Assert.Equal("newer", unit.SentFiles.GetBy("", "M" + key, "new").FileName);
                // The only file with this LRN already has a VANGuidScenare, so the LRN fallback
                // finds nothing.
                Assert.Null(unit.SentFiles.GetBy("L" + key, "", "new"));
                // Null for the VANGuidScenare argument gives the same result as an unknown value.
                Assert.Null(unit.SentFiles.GetBy("L" + key, "", null));
            }
        }

        [Fact]
        public void SentFileForIntrastatReplyIsFoundByEndOfItsFileName()
        {
            string name = Guid.NewGuid().ToString("N") + ".xml";
            RecordSentFiles(new SentFile { FileName = @"C:\out\old_" + name, MessageType = "INSTAT" });
            // The same name ends both FileNames: in lower case in an older transmission, in upper
            // case in a newer one.
            RecordSentFiles(new SentFile { FileName = @"C:\out\NEW_" + name.ToUpper(), MessageType = "INSTAT" });
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // The file-name lookup is expected to match the end of FileName ignoring case and
                // to take the newer transmission's file.
                Assert.Equal(@"C:\out\NEW_" + name.ToUpper(), unit.SentFiles.GetBy(name, "INSTAT").FileName);
            }
        }

        [Fact]
        public void IntrastatReplySkipsOtherMessageTypesAndPairedFiles()
        {
            string name = Guid.NewGuid().ToString("N") + ".xml";
            // There are three near misses: the exact name under another message type, an INSTAT
            // file with no FileName, and a matching INSTAT file that already has a GRCGuidScenare.
            RecordSentFiles(new SentFile { FileName = name, MessageType = "CC415A" }, new SentFile { MessageType = "INSTAT" }, new SentFile { FileName = "x" + name, MessageType = "INSTAT", GRCGuidScenare = "sparovano" });
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // None of the three qualifies, so GetBy returns null rather than a partial match.
                Assert.Null(unit.SentFiles.GetBy(name, "INSTAT"));
            }
        }
    }
}
