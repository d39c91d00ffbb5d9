/*
 * Holds the progress state the updater window binds to: file counts, local and remote version
 * text, bytes received and expected, and a derived progress message. The view model subscribes to
 * its own PropertyChanged event, so every property change re-derives ProgressMessage from
 * receivedBytes and totalBytes.
 */
using System;
using System.ComponentModel;

namespace com.JALSAVAN.SB.UI.Updater
{
    public class MainViewModel: ViewModelBase
    {
        private int totalFiles = 0;
        private int completedFiles = 0;
        private string localVersion = string.Empty;
        private string remoteVersion = string.Empty;
        private int receivedBytes = 0;
        /// <summary>
        /// Starts at 100, the same value MainWindow restores before each further download.
        /// </summary>
        private int totalBytes = 100;
        /// <summary>
        /// The initial text matches what the handler produces while nothing has been received.
        /// </summary>
        private string progressMessage = "0 byte / 0 byte";

        public MainViewModel()
        {
            this.PropertyChanged += new PropertyChangedEventHandler(MainViewModel_PropertyChanged);
        }

        public int TotalFiles
        {
            get { return totalFiles; }
            set
            {
                if(totalFiles != value)
                {
                    totalFiles = value;

                    OnPropertyChanged("TotalFiles");
                }
            }
        }

        public int CompletedFiles
        {
            get { return completedFiles; }
            set
            {
                if (completedFiles != value)
                {
                    completedFiles = value;

                    this.OnPropertyChanged("CompletedFiles");
                }
            }
        }

        public string LocalVersion
        {
            get { return localVersion; }
            set
            {
                // A null value is ignored, and assigning the current text raises no notification.
                if (value != null && (this.localVersion == null || this.localVersion.Equals(value) == false))
                {
                    localVersion = value;

                    OnPropertyChanged("LocalVersion");
                }
            }
        }

        public string RemoteVersion
        {
            get { return remoteVersion; }
            set
            {
                if (value != null && (this.remoteVersion == null || this.remoteVersion.Equals(value) == false))
                {
                    remoteVersion = value;

                    OnPropertyChanged("RemoteVersion");
                }
            }
        }

        public int ReceivedBytes
        {
            get { return receivedBytes; }
            set
            {
                if (receivedBytes != value)
                {
                    receivedBytes = value;

                    OnPropertyChanged("ReceivedBytes");
                }
            }
        }

        public int TotalBytes
        {
            get { return totalBytes; }
            set
            {
                if (totalBytes != value)
                {
                    totalBytes = value;

                    OnPropertyChanged("TotalBytes");
                }
            }
        }

        public string ProgressMessage
        {
            get { return progressMessage; }
            set
            {
                if (value != null && (this.progressMessage == null || this.progressMessage.Equals(value) == false))
                {
                    progressMessage = value;

                    OnPropertyChanged("ProgressMessage");
                }
            }
        }

        /// <summary>
        /// Picks one of three texts: one for nothing received, one showing partial progress with
        /// thousands separators, and one once received reaches the total. For example, 1500 of
        /// 20000 bytes gives "1,500 byte / 20,000 byte", and 20000 of 20000 gives "Completed".
        /// </summary>
        private void MainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (receivedBytes == 0)
            {
                // If the notification from setting ProgressMessage re-enters this handler, the
                // handler computes the same text again, and the setter's equality check ends the
                // cycle.
                this.ProgressMessage = "0 byte / 0 byte";
            }
            else if (receivedBytes < totalBytes)
            {
                this.ProgressMessage = receivedBytes.ToString("#,##0") + " byte / " + totalBytes.ToString("#,##0") + " byte";
            }
            else
            {
                this.ProgressMessage = "Completed";
            }
        }
    }
}
