/*
 * Runs a launcher window that allows only one running copy, fetches launcher info from a server
 * API to show player counts and enforce a version, and downloads, unpacks and starts the game. The
 * download goes in 1 MiB range requests into downloaded/game.zip. UnzipFile then extracts it on a
 * worker thread into the game folder, and SetDownloadComplete switches the UI on the dispatcher
 * and writes a .lnk shortcut there. That shortcut's existence is the install marker: the
 * constructor uses it to choose between the download and play buttons, and Button_Play refuses to
 * start without it. Button_Play writes and runs a batch file that stores the game path in the
 * registry, then starts the game through the shortcut.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Garredex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Archive size in MiB from the HEAD response, shown as the total in the progress text;
        /// e.g. a ContentLength of 209715200 gives 200.00.
        /// </summary>
        private double fileSizeInMB;

        /// <summary>
        /// Static so the named mutex stays referenced for the life of the process; while it is
        /// held, a second launcher sees isNewInstance as false.
        /// </summary>
        private static System.Threading.Mutex mutex;

        public MainWindow()
        {
            bool isNewInstance;
            // Requests initial ownership of the named mutex; isNewInstance is false when another
            // process already created it, which identifies a running copy.
            mutex = new System.Threading.Mutex(true, "Garredex GTA", out isNewInstance);

            if (!isNewInstance)
            {
                MessageBox.Show("Лаунчер вже запущено", "Помилка", MessageBoxButton.OK, MessageBoxImage.Error);
                // Shutdown does not stop the constructor, so the return is needed to skip
                // InitializeComponent and the API calls for the duplicate instance.
                Application.Current.Shutdown();
                return;
            }

            InitializeComponent();

            // Both calls are async void and are not awaited, so the constructor goes on while each
            // fetches launcher info with its own request; their results arrive later on the UI
            // thread.
            UpdateServers();

            CheckLauncherVersionAsync();

            play.Visibility = Visibility.Hidden;
            var currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string zipPath = Path.Combine(currentDirectory, "downloaded", "game.zip");

            // The unpack button is shown only when a downloaded archive is present, so unpacking
            // can be rerun without a new download.
            if (!File.Exists(zipPath))
            {
                btn_unzip.Visibility = Visibility.Hidden;
            }
            // The shortcut written by SetDownloadComplete marks a finished install; without it the
            // download button is offered instead of play.
            if (File.Exists(Path.Combine(currentDirectory, "game", "Garredex.lnk")))
            {
                play.Visibility = Visibility.Visible;
                download.Visibility = Visibility.Hidden;

                text_3.Content = "Приємної гри, з любов'ю Garredex GTA!";
                info_text.Content = "Готові до гри!";
                perc.Content = "100%";
            }
            else
            {
                play.Visibility = Visibility.Hidden;
                download.Visibility = Visibility.Visible;

            }
        }

        /// <summary>
        /// Treats any version other than the exact literal 1.0.0 as outdated, including a null or
        /// newer value, then opens the setup download through the shell and shuts the launcher
        /// down. Request or parse failures are shown in a message box, and the launcher keeps
        /// running.
        /// </summary>
        public async void CheckLauncherVersionAsync()
        {
            try
            {
                var apiService = new ServerOnlineAPI();

                var response = await apiService.GetLauncherInfoAsync();

                string remoteVersion = response.Version;

                if (remoteVersion != "1.0.0")
                {
                    MessageBox.Show("У вас стара версія лаунчера, оновіть її.", "Автооновлення", MessageBoxButton.OK, MessageBoxImage.Information);
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://game-portal.example/launcher-setup.exe") { UseShellExecute = true });
                    Application.Current.Shutdown();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Shows the online and maximum player counts of the server whose Id is "1", plus the total
        /// online across all servers; e.g. servers with 10 and 5 online give 15. If no entry has
        /// that Id, the labels stay unchanged; a null Servers list throws in the foreach and is
        /// reported in the message box.
        /// </summary>
        private async void UpdateServers()
        {
            try
            {
                var apiService = new ServerOnlineAPI();
                var response = await apiService.GetLauncherInfoAsync();

                foreach (var server in response.Servers)
                {
                    if (server.Id == "1")
                    {
                        server1Players.Content = $"{server.OnlinePlayers} з {server.MaxPlayers}";
                        serverAllPlayers.Content = response.Servers.Sum(s => s.OnlinePlayers);

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);

            }
        }



        private void timerTick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Button_Close(object sender, RoutedEventArgs e)
        {
            // Environment.Exit ends the whole process at once, so any open settings window and
            // pending async work stop with it, unlike Close on this window.
            Environment.Exit(0);
        }

        private void Button_Svernut(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }


        /// <summary>
        /// Downloads the archive in fixed-size range requests, reporting progress after each read,
        /// then unpacks it on a worker thread. The download button is disabled once the size is
        /// known and re-enabled in finally, whether the download and unpack succeeded or failed.
        /// </summary>
        private async void Button_Download(object eventSender, RoutedEventArgs e)
        {
            string downloadedFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "downloaded");
            string folderGame = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "game");

            if (!Directory.Exists(downloadedFolder))
            {
                Directory.CreateDirectory(downloadedFolder);
            }

            // FileMode.Create below truncates any earlier game.zip, so each download starts from
            // byte zero.
            string inputfilepath = Path.Combine(downloadedFolder, "game.zip");

            string downloadUrl = "https://cdn.game-portal.example/game-archive.zip";
            try
            {
                // A HEAD request gets only the total length, which bounds the range loop and is
                // the denominator of the percentage.
                HttpWebRequest sizerequest = (HttpWebRequest)WebRequest.Create(downloadUrl);
                sizerequest.Method = "HEAD";
                HttpWebResponse sizeResponse = (HttpWebResponse)await sizerequest.GetResponseAsync();
                fileSizeInMB = Convert.ToDouble(sizeResponse.ContentLength) / (1024 * 1024);
                sizeResponse.Close();
                download.IsEnabled = false;

                long bytesDownloaded = 0;
                int chunkSize = 1024 * 1024;
                byte[] buffer = new byte[chunkSize];

                using (FileStream outputFileStream = new FileStream(inputfilepath, FileMode.Create))
                {
                    // Each pass requests the next 1 MiB range: at 0 bytes the range is 0 to
                    // 1048575, and after a full chunk it is 1048576 to 2097151. The loop ends when
                    // the byte count reaches ContentLength.
                    while (bytesDownloaded < sizeResponse.ContentLength)
                    {
                        int bytesRead = 0;

                        HttpWebRequest downloadRequest = (HttpWebRequest)WebRequest.Create(downloadUrl);
                        downloadRequest.Method = "GET";
                        downloadRequest.AddRange(bytesDownloaded, bytesDownloaded + chunkSize - 1);

                        using (HttpWebResponse downloadResponse = (HttpWebResponse)await downloadRequest.GetResponseAsync())
                        using (Stream responseStream = downloadResponse.GetResponseStream())
                        {
                            // One range response can take several reads, since ReadAsync may
                            // return fewer bytes than the buffer holds; bytesDownloaded advances
                            // by each read so the next range starts right after the last byte
                            // written.
                            while ((bytesRead = await responseStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                            {
                                await outputFileStream.WriteAsync(buffer, 0, bytesRead);
                                bytesDownloaded += bytesRead;
                                // Percent of the total, rounded to a whole number; e.g. 52428800
                                // of 209715200 bytes gives 25.
                                double percentage = Math.Round(((double)bytesDownloaded * 100) / sizeResponse.ContentLength);

                                Dispatcher.Invoke(() =>
                                {
                                    progressBar.Value = percentage;
                                });
                                // After each await the handler resumes on the UI thread, so these
                                // labels can be set directly.
                                perc.Content = $" {percentage}%";
                                info_text.Content = "Триває завантаження...";
                                double currentMB = Convert.ToDouble(bytesDownloaded) / (1024 * 1024);
                                text_2.Content = $"{currentMB:0.00} МБ / {fileSizeInMB:0.00} МБ";
                            }
                        }
                    }
                }

                info_text.Content = "Розпаковуємо файли...";

                text_2.Content = "Розпакування гри може тривати до 30 хвилин.";

                // Awaiting the short delay returns control to the dispatcher, so the new status
                // text can render before the long unpack starts.
                await Task.Delay(100);

                // Unpacking runs on a thread-pool thread to keep the window responsive; UnzipFile
                // reports back through the dispatcher.
                await Task.Run(() =>
                {
                    UnzipFile(inputfilepath, folderGame);
                });

            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred while downloading the file: " + ex.Message);
            }
            finally
            {
                download.IsEnabled = true;
            }
        }
        /// <summary>
        /// Extracts every entry under destinationPath, rejecting any entry whose resolved path
        /// leaves that folder, and calls SetDownloadComplete only after all entries were written.
        /// Any failure, including a rejected entry, is caught here and shown, so the completed
        /// state is not set.
        /// </summary>
        private void UnzipFile(string archivePath, string destinationPath)
        {
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(archivePath))
                {
                    // The trailing separator makes the prefix check exact: without it, a root of
                    // C:\L\game would also match C:\L\game2\x.
                    string destinationRoot = Path.GetFullPath(destinationPath);
                    if (!destinationRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        destinationRoot += Path.DirectorySeparatorChar;
                    }

                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // GetFullPath resolves .. segments, so an entry named ..\x.txt under
                        // C:\L\game\ becomes C:\L\x.txt and fails the check below.
                        string destinationFilePath = Path.GetFullPath(Path.Combine(destinationRoot, entry.FullName));

                        if (!destinationFilePath.StartsWith(destinationRoot, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new IOException("Archive entry is outside the target folder: " + entry.FullName);
                        }

                        // Names ending in a separator are directory entries and have no data to
                        // copy.
                        if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                        {
                            Directory.CreateDirectory(destinationFilePath);
                        }
                        else
                        {
                            // Parent folders are created first because an archive need not list
                            // its directory entries; File.Create then overwrites any existing
                            // file.
                            Directory.CreateDirectory(Path.GetDirectoryName(destinationFilePath));

                            using (Stream entryStream = entry.Open())
                            using (FileStream fileStream = File.Create(destinationFilePath))
                            {
                                entryStream.CopyTo(fileStream);
                            }
                        }
                    }
                    SetDownloadComplete();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred while unzipping the archive: " + ex.Message);
            }
        }
        /// <summary>
        /// Runs on the dispatcher because it is called from the unpack worker thread. It switches
        /// the UI to the ready state and writes a shortcut to the game executable into the game
        /// folder; the existence of that shortcut later enables play.
        /// </summary>
        private void SetDownloadComplete()
        {
            this.Dispatcher.Invoke(() =>
                {
                    info_text.Content = "Готові до гри!";
                    perc.Content = "100%";
                    text_2.Content = "";
                    download.Visibility = Visibility.Hidden;
                    play.Visibility = Visibility.Visible;

                    string folderGame = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "game");
                    string targetPath = Path.Combine(folderGame, "Garredex GTA.exe");
                    string shortcutPath = folderGame;

                    string shortcutName = "Garredex";

                    CreateShortcut(targetPath, shortcutPath, shortcutName);

                    text_3.Content = "Приємної гри, з любов'ю Garredex GTA (0_o)!";
                });
        }
        /// <summary>
        /// Reruns extraction of an already downloaded archive. The unpack task is started without
        /// awaiting, so the status labels below are set at once while extraction continues in the
        /// background.
        /// </summary>
        private void Button_Unzip(object sender, RoutedEventArgs e)
        {
            string downloadedFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "downloaded");
            string archivePath = Path.Combine(downloadedFolder, "game.zip");
            string destinationPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "game");

            if (File.Exists(archivePath))
            {
                Task.Run(() =>
                {
                    UnzipFile(archivePath, destinationPath);
                });
                info_text.Content = "Розпаковуємо файли...";
                text_3.Content = "Розпакування гри може тривати до 30 хвилин.";
                perc.Content = "...";

            }
            else
            {
                MessageBox.Show("Файл game.zip не знайдено у папці downloaded.");
            }
        }

        /// <summary>
        /// Checks whether the current Windows identity is in the built-in Administrators role; any
        /// exception from the check yields false, so only the per-user registry writes are made.
        /// </summary>
        static bool IsAdministrator()
        {
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Starts the game only when the install shortcut exists. First it writes a batch file of
        /// REG ADD commands that record the game folder and its mods\deathmatch cache path under
        /// several registry keys, runs it hidden and waits for it. It then starts the shortcut with
        /// the connection arguments. A failure in the registry step only shows guidance with the
        /// folder path; the game is still started.
        /// </summary>
        private void Button_Play(object sender, RoutedEventArgs e)
        {
            var currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string gamePath = Path.Combine(currentDirectory, "game");

            if (File.Exists(Path.Combine(currentDirectory, "game", "Garredex.lnk")))
            {
                try
                {
                    // In a batch file % starts variable expansion, so each % in the folder path is
                    // doubled to be written literally.
                    string batchGamePath = gamePath.Replace("%", "%%");
                    using (StreamWriter outputFile = File.CreateText(currentDirectory + "\\MTAInstall.bat"))
                    {
                        // Machine-wide keys under HKEY_LOCAL_MACHINE are written only when running
                        // as administrator, while the HKEY_CURRENT_USER keys below are written in
                        // every case. For each name, both the WOW6432Node key and the plain key
                        // are set.
                        if (IsAdministrator())
                        {
                            outputFile.WriteLine($"REG ADD \"HKEY_LOCAL_MACHINE\\Software\\WOW6432Node\\Multi Theft Auto: San Andreas All\\Common\" /v \"GTA:SA Path\" /f /t REG_SZ /d \"{batchGamePath}\"");
                            outputFile.WriteLine($"REG ADD \"HKEY_LOCAL_MACHINE\\Software\\WOW6432Node\\Multi Theft Auto: San Andreas All\\Common\" /v \"File Cache Path\" /f /t REG_SZ /d \"{batchGamePath}\\mods\\deathmatch\"");
                            outputFile.WriteLine($"REG ADD \"HKEY_LOCAL_MACHINE\\Software\\Multi Theft Auto: San Andreas All\\Common\" /v \"GTA:SA Path\" /f /t REG_SZ /d \"{batchGamePath}\"");
                            outputFile.WriteLine($"REG ADD \"HKEY_LOCAL_MACHINE\\Software\\Multi Theft Auto: San Andreas All\\Common\" /v \"File Cache Path\" /f /t REG_SZ /d \"{batchGamePath}\\mods\\deathmatch\"");

                            outputFile.WriteLine($"REG ADD \"HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Garredex GTA\\Common\" /v \"GTA:SA Path\" /f /t REG_SZ /d \"{batchGamePath}\"");
                            outputFile.WriteLine($"REG ADD \"HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Garredex GTA\\Common\" /v \"File Cache Path\" /f /t REG_SZ /d \"{batchGamePath}\\mods\\deathmatch\"");
                            outputFile.WriteLine($"REG ADD \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Garredex GTA\\Common\" /v \"GTA:SA Path\" /f /t REG_SZ /d \"{batchGamePath}\"");
                            outputFile.WriteLine($"REG ADD \"HKEY_LOCAL_MACHINE\\SOFTWARE\\Garredex GTA\\Common\" /v \"File Cache Path\" /f /t REG_SZ /d \"{batchGamePath}\\mods\\deathmatch\"");
                        }


                        outputFile.WriteLine($"REG ADD \"HKEY_CURRENT_USER\\Software\\WOW6432Node\\Multi Theft Auto: San Andreas All\\Common\" /v \"GTA:SA Path\" /f /t REG_SZ /d \"{batchGamePath}\"");
                        outputFile.WriteLine($"REG ADD \"HKEY_CURRENT_USER\\Software\\WOW6432Node\\Multi Theft Auto: San Andreas All\\Common\" /v \"File Cache Path\" /f /t REG_SZ /d \"{batchGamePath}\\mods\\deathmatch\"");
                        outputFile.WriteLine($"REG ADD \"HKEY_CURRENT_USER\\Software\\Multi Theft Auto: San Andreas All\\Common\" /v \"GTA:SA Path\" /f /t REG_SZ /d \"{batchGamePath}\"");
                        outputFile.WriteLine($"REG ADD \"HKEY_CURRENT_USER\\Software\\Multi Theft Auto: San Andreas All\\Common\" /v \"File Cache Path\" /f /t REG_SZ /d \"{batchGamePath}\\mods\\deathmatch\"");

                        outputFile.WriteLine($"REG ADD \"HKEY_CURRENT_USER\\Software\\WOW6432Node\\Garredex GTA\\Common\" /v \"GTA:SA Path\" /f /t REG_SZ /d \"{batchGamePath}\"");
                        outputFile.WriteLine($"REG ADD \"HKEY_CURRENT_USER\\Software\\WOW6432Node\\Garredex GTA\\Common\" /v \"File Cache Path\" /f /t REG_SZ /d \"{batchGamePath}\\mods\\deathmatch\"");
                        outputFile.WriteLine($"REG ADD \"HKEY_CURRENT_USER\\Software\\Garredex GTA\\Common\" /v \"GTA:SA Path\" /f /t REG_SZ /d \"{batchGamePath}\"");
                        outputFile.WriteLine($"REG ADD \"HKEY_CURRENT_USER\\Software\\Garredex GTA\\Common\" /v \"File Cache Path\" /f /t REG_SZ /d \"{batchGamePath}\\mods\\deathmatch\"");

                        outputFile.Close();
                    }
                    var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
                    {
                        UseShellExecute = true,
                        WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                        FileName = currentDirectory + "\\MTAInstall.bat"
                    });
                    // Waits at most 4000 ms for the batch file; if it is still running, the
                    // launcher goes on and starts the game anyway.
                    process.WaitForExit(4000);
                    process.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("Нам не вдалося здійснити первинні налаштування МТА.\n\nЯкщо під час запуску, гра запросить обрати шлях, вкажіть шлях до папки \"game\" яка знаходиться в папці з лаунчером:\n\n" + gamePath);
                }

                string gameIP = "203.0.113.10";
                try
                {

                    // The shortcut is started with the executable path followed by -c, -h with the
                    // host and -p with the port as its arguments.
                    System.Diagnostics.Process.Start(Path.Combine(gamePath, "Garredex.lnk"), $"{Path.Combine(gamePath, "gta_sa.exe")} -c -h {gameIP} -p 22003");

                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occurred: " + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("Гра не встановлена.");
            }
        }

        /// <summary>
        /// Writes a .lnk file named shortcutName into shortcutPath through the COM shell object
        /// created from its CLSID, using the target's own folder as working directory. Save
        /// replaces an existing shortcut of the same name.
        /// </summary>
        private void CreateShortcut(string targetPath, string shortcutPath, string shortcutName)
        {
            string fullShortcutPath = Path.Combine(shortcutPath, $"{shortcutName}.lnk");

            Type t = Marshal.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
            IWshRuntimeLibrary.WshShell shell = (IWshRuntimeLibrary.WshShell)Activator.CreateInstance(t);
            IWshRuntimeLibrary.IWshShortcut shortcut = shell.CreateShortcut(fullShortcutPath);
            shortcut.Description = "Shortcut to Garredex";
            shortcut.TargetPath = targetPath;
            shortcut.WorkingDirectory = Path.GetDirectoryName(targetPath);
            shortcut.Save();
        }

        /// <summary>
        /// Records the chosen server as its number in server.txt in the launcher folder,
        /// overwriting the previous choice; unlike the other two server buttons, this one shows no
        /// message.
        /// </summary>
        private void Button_Server1(object sender, RoutedEventArgs e)
        {
            var currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            File.WriteAllText(Path.Combine(currentDirectory, "server.txt"), "1");
        }
        private void Button_Server2(object sender, RoutedEventArgs e)
        {
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.txt"), "2");
            MessageBox.Show("You have chosen Server 2.");
        }
        private void Button_Server3(object sender, RoutedEventArgs e)
        {
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.txt"), "3");
            MessageBox.Show("You have chosen Server 3.");
        }

        private void Button_Donate(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://game-portal.example/donate.php");
        }

        private void Button_Site(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://game-portal.example");
        }

        private void Button_Forum(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://forum.game-portal.example");
        }
        private void Button_Profile(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://game-portal.example");
        }

        private void Soc_diskord(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://discord.com/invite/INVITE_CODE");
        }
        private void Soc_tg(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://game-portal.example");
        }
        private void Soc_inst(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://game-portal.example");
        }
        private void Soc_youtube(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://game-portal.example");
        }
        private void Soc_tiktok(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://game-portal.example");
        }

        /// <summary>
        /// DragMove moves the window while the left mouse button stays down, so it must be called
        /// from a left-button-down handler like this one.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void news_1_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Brings an already open settings window to the front instead of opening another, so this
        /// button never creates a second one; otherwise it creates a new settings window and passes
        /// this window to it.
        /// </summary>
        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (Window window in Application.Current.Windows)
            {
                if (window is SettingsWindow)
                {
                    window.Activate();
                    return;
                }
            }

            SettingsWindow settingsWindow = new SettingsWindow(this);
            settingsWindow.Show();
        }
    }
}
