/*
 * Exercises the data layer end to end. A first ApplicationUnit adds one transmission holding four
 * sent files, one received file and one sent-file error, then saves it. It reads back the newest
 * transmission and a first page of five, then asks SentFiles.GetBy to pair replies with sent files
 * by VANGuidScenare, MRN, LRN, or file name and message type. A second ApplicationUnit tries to
 * save an MRN one character over its limit and prints the validation message. Print reports each
 * lookup's match or that none was found.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using ZallaDor.Belvirex.DataLayer;
using ZallaDor.Belvirex.DomainClasses;

namespace Example
{
    /// <summary>
    /// Records one transmission and looks up what the calling program looks up in this data layer.
    /// </summary>
    class Program
    {
        static void Main()
        {
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                // One GUID is shared by the first sent file and the received reply, so the
                // VANGuidScenare lookup below can pair them.
                string vanGuidScenare = Guid.NewGuid().ToString();
                // The child rows go in through the navigation collections, so one Add saves the
                // whole graph.
                unit.Transmissions.Add(new Transmission
                {
                    StartDate = DateTime.Now,
                    EndDate = DateTime.Now,
                    SentFiles = new List<SentFile>
                    {
                        new SentFile { FileName = @"C:\out\EXP001.xml", FolderPairName = "ostra", LRN = "LRN-EXP-001", MRN = "26CZ00000000000011", MessageType = "CC515A", VANGuidScenare = vanGuidScenare },
                        new SentFile { FileName = @"C:\out\IMP002.xml", FolderPairName = "ostra", LRN = "LRN-IMP-002", MRN = "26CZ00000000000022", MessageType = "CC415A" },
                        new SentFile { FileName = @"C:\out\IMP003.xml", FolderPairName = "testovaci", LRN = "LRN-IMP-003", MessageType = "CC415A" },
                        new SentFile { FileName = @"C:\out\INTRASTAT_2026_12.xml", FolderPairName = "intrastat", MessageType = "INSTAT" }
                    },
                    ReceivedFiles = new List<ReceivedFile> { new ReceivedFile { OriginalFileName = "CC528A.xml", MRN = "26CZ00000000000011", MessageType = "CC528A", VANGuidScenare = vanGuidScenare } },
                    SentFilesErrors = new List<SentFileError> { new SentFileError { FileName = "IMP003.xml", LRN = "LRN-IMP-003", Message = "MRN is missing.", MessageType = "CC415A" } }
                });
                unit.SaveChanges();

                // The counts show the rows just saved, read back through the transmission's four
                // collections.
                Transmission last = unit.Transmissions.GetLastTransmission();
                Console.WriteLine("Last transmission {0}: {1} sent files, {2} sent-file errors, {3} received files, {4} received-file errors",
                    last.TransmissionId, last.SentFiles.Count, last.SentFilesErrors.Count, last.ReceivedFiles.Count, last.ReceivedFilesErrors.Count);
                foreach (Transmission transmission in unit.Transmissions.GetTransmissionsPage(0, 5))
                {
                    Console.WriteLine("Page 0: transmission {0} started {1}", transmission.TransmissionId, transmission.StartDate);
                }

                // A reply that brings a new VANGuidScenare is matched by its MRN or LRN.
                Print("By VANGuidScenare", unit.SentFiles.GetBy("", "", vanGuidScenare));
                // A fresh GUID matches no VANGuidScenare, so only the MRN of the second sent file
                // can match.
                Print("By MRN", unit.SentFiles.GetBy("", "26CZ00000000000022", Guid.NewGuid().ToString()));
                // The MRN argument is empty, which leaves the LRN of the third sent file as the
                // only key.
                Print("By LRN", unit.SentFiles.GetBy("LRN-IMP-003", "", Guid.NewGuid().ToString()));
                // The two-argument form matches a lower-case name against the upper-case end of
                // the INTRASTAT file's FileName.
                Print("INTRASTAT reply", unit.SentFiles.GetBy("intrastat_2026_12.xml", "INSTAT"));
            }

            // A separate unit keeps the invalid entity, which stays tracked after the failed save,
            // out of the first unit's work.
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                try
                {
                    // 41 characters is one over MRN's MaxLength(40), so SaveChanges throws
                    // DbEntityValidationException instead of writing.
                    unit.SentFiles.Add(new SentFile { FileName = "TOO_LONG.xml", MRN = new string('X', 41) });
                    unit.SaveChanges();
                }
                catch (DbEntityValidationException ex)
                {
                    Console.WriteLine("Not saved: " + ex.Message);
                }
            }
        }

        static void Print(string lookup, SentFile sentFile)
        {
            // A null result means no sent file matched. A match also shows which transmission it
            // was stored under.
            Console.WriteLine("{0}: {1}", lookup, sentFile == null ? "nothing found" : sentFile.FileName + " (" + sentFile.FolderPairName + ", transmission " + sentFile.TransmissionId + ")");
        }
    }
}
