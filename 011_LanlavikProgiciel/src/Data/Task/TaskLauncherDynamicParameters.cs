using System;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;

namespace Lanlavik.Progiciel.Data.Task
{
    /// <summary>
    /// Classe de définition des paramètres dynamiques du TaskLauncher.
    /// Ces paramètres sont enrigistrés dans un fichier xml situé dans le répertoire .
    /// </summary>
    [DataContract]
    internal sealed class TaskLauncherDynamicParameters
    {
        /// <summary>
        /// Gets or sets la propriété qui est à true s'il faut lancer les tâches
        /// </summary>
        [DataMember(Order = 0)]
        public bool CanProcessTasks
        {
            get { return _canProcessTasks; }
            set { _canProcessTasks = value; }
        }

        private string FileName { get; set; }

        /// <summary>
        /// Default true: without a readable file, tasks are allowed to run.
        /// </summary>
        private bool _canProcessTasks = true;

        /// <summary>
        /// Constructeur des paramètres dynamique du task launcher
        /// </summary>
        /// <param name="fileName">nom du fichier de persistence du lanceur de tâches</param>
        public TaskLauncherDynamicParameters(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// A file that cannot be deserialized is deleted after the stream is closed, so the default
        /// state holds until the next save.
        /// </summary>
        internal void Load()
        {
            if (File.Exists(FileName))
            {
                bool corruptedFile = false;
                // ReadWrite sharing lets a writer keep the file open while it is read.
                using (var reader = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    TaskLauncherDynamicParameters loaded = null;
                    loaded = TryToRead(ref corruptedFile, reader);
                    if (!corruptedFile)
                    {
                        // Only CanProcessTasks is copied; FileName is not a data member and keeps
                        // its value.
                        CanProcessTasks = loaded.CanProcessTasks;
                    }
                }
                if (corruptedFile)
                {
                    try
                    {
                        // Exclusive open: a file still held by a writer is kept, and a save that
                        // finished meanwhile is read again before any deletion.
                        using (var check = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None))
                        {
                            corruptedFile = false;
                            TaskLauncherDynamicParameters reloaded = TryToRead(ref corruptedFile, check);
                            if (!corruptedFile)
                            {
                                CanProcessTasks = reloaded.CanProcessTasks;
                            }
                        }
                        if (corruptedFile)
                        {
                            File.Delete(FileName);
                        }
                    }
                    catch (IOException)
                    {
                        // The file is in use by a writer; the current state holds.
                    }
                }
            }
        }

        /// <summary>
        /// Tentative de lecture du fichier. Le fichier peut ne pas être encore complètement écrit
        /// /// </summary>
        /// <param name="reader">l'objet qui permet de lire le fichier</param>
        /// <returns>les paramètres dynamique du task launcher</returns>
        private TaskLauncherDynamicParameters TryToRead(ref bool corruptedFile, FileStream reader)
        {
            TaskLauncherDynamicParameters type = null;
            DataContractSerializer serializer = new DataContractSerializer(GetType());
            try
            {
                type = (TaskLauncherDynamicParameters)serializer.ReadObject(reader);
            }
            catch (SerializationException)
            {
                corruptedFile = true;
            }
            return type;
        }

        internal void Save()
        {
            Exception saveException = null;
            // Up to five attempts with 200 ms pauses, about one second in all, when the file is
            // held by another process.
            for (int nbRetry = 5; nbRetry > 0; nbRetry--)
            {
                try
                {
                    SerializeObject();
                }
                catch (IOException ex)
                {
                    saveException = ex;
                    Thread.Sleep(200);
                    continue;
                }
                return;
            }

            // Si la sérialisation n'a pas pu se faire -> on envoie l'exception qui a été rencontrée pendant la sérialisation
            if (saveException != null)
            {
                // Thrown only after every attempt failed; other exception types go out at once.
                throw saveException;
            }
        }

        private void SerializeObject()
        {
            // Create truncates the existing file; Read sharing lets readers open it during the
            // write.
            using (var writer = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                DataContractSerializer serializer = new DataContractSerializer(GetType());
                serializer.WriteObject(writer, this);
                writer.Flush();
            }
        }
    }
}
