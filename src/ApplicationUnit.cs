/*
 * Groups the repositories of sent and received files, their errors, transmissions and
 * transmissions to confirm around one DataContext, so that changes staged through any of them are
 * written together by a single SaveChanges call. Each repository is built on first access of its
 * property and then reused, and Dispose releases the shared context.
 */
using System;

namespace ZallaDor.Belvirex.DataLayer
{
    public class ApplicationUnit : IDisposable
    {
        /// <summary>
        /// Created together with the unit, so constructing an ApplicationUnit already runs the
        /// context's database setup; every repository below receives this same instance.
        /// </summary>
        private DataContext _context = new DataContext();
        private SentFilesRepository _sentFiles = null;
        public SentFilesRepository SentFiles { get { if (_sentFiles == null) { _sentFiles = new SentFilesRepository(_context); } return _sentFiles; } }

        private SentFilesErrorsRepository _sentFilesErrors = null;
        public SentFilesErrorsRepository SentFilesErrors { get { if (_sentFilesErrors == null) { _sentFilesErrors = new SentFilesErrorsRepository(_context); } return _sentFilesErrors; } }

        private ReceivedFilesRepository _receivedFiles = null;
        public ReceivedFilesRepository ReceivedFiles { get { if (_receivedFiles == null) { _receivedFiles = new ReceivedFilesRepository(_context); } return _receivedFiles; } }

        private ReceivedFilesErrorsRepository _receivedFilesErrors = null;
        public ReceivedFilesErrorsRepository ReceivedFilesErrors { get { if (_receivedFilesErrors == null) { _receivedFilesErrors = new ReceivedFilesErrorsRepository(_context); } return _receivedFilesErrors; } }

        private TransmissionsRepository _transmissions = null;
        public TransmissionsRepository Transmissions { get { if (_transmissions == null) { _transmissions = new TransmissionsRepository(_context); } return _transmissions; } }

        private ToConfirmTransmissionsRepository _toConfirmTransmissions = null;
        public ToConfirmTransmissionsRepository ToConfirmTransmissions { get { if (_toConfirmTransmissions == null) { _toConfirmTransmissions = new ToConfirmTransmissionsRepository(_context); } return _toConfirmTransmissions; } }

        /// <summary>
        /// Commits everything added, modified or deleted through any repository of this unit in one
        /// call.
        /// </summary>
        public void SaveChanges()
        {
            _context.SaveChanges();
        }
        
        public void Dispose()
        {
            if (_context != null)
            {
                _context.Dispose();
            }
        }
    }
}
