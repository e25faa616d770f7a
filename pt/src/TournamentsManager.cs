using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Diagnostics;
using Ionic.Zip;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;
using System.Linq;

namespace pt
{
    /// <summary>
    /// Фасад для турніру.
    /// В ньому методи повторюють методи турніру з додатковими виличками для обробки файла.
    /// </summary>
    public class TournamentsManager
    {
        private TournamentManager tournament;
        private string filePath;
        private static readonly string LocalPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\TournamentsPlanner";
        private static readonly string TempPath = LocalPath + "\\Work";
        private static readonly string BackUpPath = LocalPath + "\\Back Up";
        internal const string zipPass = "ZIP_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Конструктор фасада
        /// </summary>
        public TournamentsManager()
        {
            filePath = "";
        }
        /// <summary>
        /// Наплив даних без загрузки
        /// </summary>
        /// <param name="filePath"></param>
        public void New(string filePath)
        {
            CheckTimeToUse();
            if (this.filePath != "")
            {
                Save();
                Settings.Instance = null;
            }            
            this.filePath = filePath;
            DirectoryInfo tempfolder =
                new DirectoryInfo(TempPath);
            if (tempfolder.Exists)
            {
                tempfolder.Delete(true);
            }
            tempfolder.Create();
            tournament = new TournamentManager();
        }
        /// <summary>
        /// Сохранить резервную копию турнира.
        /// </summary>
        public void SaveBackUp()
        {
            try
            {
                DirectoryInfo backupfolder = new DirectoryInfo(BackUpPath);
                if (!backupfolder.Exists)
                {
                    backupfolder.Create();
                }
                FileInfo indexFile = new FileInfo(BackUpPath + "\\BackUp.xml");
                XmlDocument indexXml = new XmlDocument();
                bool isFindTournament = false;
                XmlNode tournamentNode = null;
                XmlElement elementConfigs = indexXml.CreateElement("Configs");
                int index = 0;
                XmlAttribute attributeIndex;
                XmlElement elementBackUpFileName;
                XmlElement elementFilePath;
                XmlElement elementDateTime;
                XmlText textNode;
                if (indexFile.Exists)
                {
                    // Если файл есть передить по дочерним узлам узла...
                    indexXml.Load(indexFile.FullName);
                    foreach (XmlNode node in indexXml.DocumentElement)
                    {
                        //якщо поточний ключ
                        if (node.NamespaceURI == tournament.settings.TournamentKey)
                        {
                            //очищуємо 
                            while (node.ChildNodes.Count >= 5)
                            {
                                FileInfo deletingBackUpFile = new FileInfo(BackUpPath + "\\" + node.FirstChild.FirstChild.InnerText);
                                if (deletingBackUpFile.Exists)
                                {
                                    deletingBackUpFile.Delete();
                                }
                                node.RemoveChild(node.FirstChild);
                            }
                            tournamentNode = node;
                            isFindTournament = true;
                            break;
                        }
                    }
                    if (!isFindTournament)
                    {
                        indexXml.DocumentElement.AppendChild(indexXml.CreateElement("Tournament", tournament.settings.TournamentKey));
                        indexXml.DocumentElement.LastChild.AppendChild(elementConfigs);
                    }
                    else
                    {
                        tournamentNode.AppendChild(elementConfigs);
                    }
                    if (indexXml.DocumentElement.HasAttribute("index"))
                    {
                        index = int.Parse(indexXml.DocumentElement.GetAttribute("index")) + 1;
                    }
                }
                else
                {
                    indexXml.AppendChild(indexXml.CreateElement("root"));
                    indexXml.DocumentElement.AppendChild(indexXml.CreateElement("Tournament", tournament.settings.TournamentKey));
                    indexXml.DocumentElement.LastChild.AppendChild(elementConfigs);
                }
                attributeIndex = indexXml.CreateAttribute("index");
                attributeIndex.Value = index.ToString();
                indexXml.DocumentElement.SetAttributeNode(attributeIndex);
                elementBackUpFileName = indexXml.CreateElement("BackUpFileName");
                textNode = indexXml.CreateTextNode("save" + index.ToString());
                elementConfigs.AppendChild(elementBackUpFileName);
                elementBackUpFileName.AppendChild(textNode);
                elementFilePath = indexXml.CreateElement("FilePath");
                textNode = indexXml.CreateTextNode(filePath);
                elementConfigs.AppendChild(elementFilePath);
                elementFilePath.AppendChild(textNode);
                elementDateTime = indexXml.CreateElement("DateTime");
                textNode = indexXml.CreateTextNode(DateTime.Now.ToString());
                elementConfigs.AppendChild(elementDateTime);
                elementDateTime.AppendChild(textNode);

                //saving tournament file
                SaveTournament(BackUpPath + "\\save" + index.ToString());
                //saving index file
                indexXml.Save(indexFile.FullName);
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format("Неможливо виконати резервне копіювання турніру \"{0}\"", 
                    tournament.GetTournamentName()), 
                    ex);
            }
        }


        /// <summary>
        /// Сохранение турнира
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveTournament(String filePath)
        {
            //создаем поток для записи в файл
            FileStream fs = new FileStream(filePath, FileMode.Create);

            //создаем объект бинарной сериализации
            BinaryFormatter formatter = new BinaryFormatter();

            //сериализуем
            formatter.Serialize(fs, tournament);
            fs.Close();
        }

        /// <summary>
        /// Сохранение турнира в XML
        /// </summary>
        internal void SaveTournamentToXml()
        {
            //создаем поток для записи в файл
            XmlWriter xmlWriter = new XmlTextWriter(TempPath + "\\export_tournament.xml", Encoding.UTF8);

            //создаем объект XML-сериализации
            XmlSerializer serializer = new XmlSerializer(typeof(TournamentManager));

            //сериализуем
            serializer.Serialize(xmlWriter, tournament);
            xmlWriter.Close();
        }

        /// <summary>
        /// Сохранить даные в турнире в файл с текущим путем
        /// </summary>
        public void Save()
        {
            CheckTimeToUse();
            using (ZipFile zf = new ZipFile())
            {
                zf.Password = zipPass;
                zf.AlternateEncoding = Encoding.UTF8;
                zf.AlternateEncodingUsage = ZipOption.AsNecessary;
                try
                {
                    SaveTournament(TempPath + "\\save");
                    DirectoryInfo tempfolder = new DirectoryInfo(TempPath);
                    Stopwatch swZip = Stopwatch.StartNew();
                    DirectoriesInFolder(zf, tempfolder);
                    zf.Save(filePath);
                    swZip.Stop();
                    Console.WriteLine(swZip.ElapsedMilliseconds);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Запаковать
        /// </summary>
        /// <param name="zf"></param>
        /// <param name="directoryInfo"></param>
        private void DirectoriesInFolder(ZipFile zf, DirectoryInfo directoryInfo)
        {
            FilesInFolder(zf, directoryInfo);
            foreach (DirectoryInfo info in directoryInfo.GetDirectories())
            {
                DirectoriesInFolder(zf, info);
            }
        }
        /// <summary>
        /// Запаковать файлы директории. Папки попадут сами.
        /// </summary>
        /// <param name="zf"></param>
        /// <param name="directoryInfo"></param>
        private void FilesInFolder(ZipFile zf, DirectoryInfo directoryInfo)
        {
            foreach (FileInfo file in directoryInfo.GetFiles())
            {
                if (!FileIsLocked(file.FullName))
                {
                    zf.AddFile(file.FullName, "");
                }
            }
        }

        public bool FileIsLocked(string fileName)
        {
            bool isLocked = false;
            try
            {
                using (FileStream fs = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    fs.Close();
                }
            }
            catch (IOException)
            {
                isLocked = true;
            }
            return isLocked;
        }

        /// <summary>
        /// Сохранить даные в турнире в файл с новым путем
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveAs(string filePath)
        {
            this.filePath = filePath;
            Save();
        }

        /// <summary>
        /// Открыть турнир из файла
        /// </summary>
        /// <param name="filePath"></param>
        public void Open(string filePath)
        {
            CheckTimeToUse();
            try
            {
                if (filePath == "")
                {
                    throw new IOException("Файл не знайдено");
                }
                if (!File.Exists(filePath))
                {
                    throw new IOException(string.Format("Файл \"{0}\" не знайдено", filePath));
                }
                
                DirectoryInfo tempfolder = new DirectoryInfo(TempPath);
                if (tempfolder.Exists)
                {
                    tempfolder.Delete(true);
                }
                tempfolder.Create();
                UnZip(filePath);
                OpenTournament(filePath);
            }
            catch (FormatException fe)
            {
                throw fe;
            }
            catch (IOException ioe)
            {
                throw ioe;
            }
            catch (Exception)
            {
                throw new FileNotFoundException(string.Format("Неможливо відкрити файл \"{0}\"", filePath));
            }
        }

        /// <summary>
        /// Открыть файл согласно текущего пути.
        /// </summary>
        /// <param name="filePath"></param>
        public void OpenTournament(string filePath)
        {
            FileStream fs = new FileStream(TempPath + "\\save", FileMode.Open);
            try
            {
                //якщо файл не порожній
                if (fs.Length > 0 && File.Exists(TempPath + "\\save"))
                {
                    BinaryFormatter formatter = new BinaryFormatter { Binder = new TournamentFileBinder() };
                    TournamentManager newTournament = 
                        (TournamentManager)formatter.Deserialize(fs);
                    if (newTournament.settings.fileFormat != Settings.Instance.fileFormat)
                    {
                        throw new FormatException("Формат файлу не підтримується");
                    }
                    tournament = newTournament;
                    //присвоювання налаштувань синглтон-обєкту
                    Settings.Instance = tournament.settings;
                }
                this.filePath = filePath;
            }
            catch (FormatException fe)
            {
                throw fe;
            }
            finally
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Распаковать файл во временную папку
        /// </summary>
        /// <param name="filePath"></param>
        private void UnZip(string filePath)
        {
            Stopwatch swZip = Stopwatch.StartNew();
            using (ZipFile zip = ZipFile.Read(filePath))
            {
                try
                {
                    zip.Password = zipPass;
                    foreach (ZipEntry e in zip)
                    {
                        e.FileName = CleanFileName(e.FileName);
                        e.Extract(TempPath, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            Console.WriteLine(swZip.ElapsedMilliseconds);
        }

        private static string CleanFileName(string fileName)
        {
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        /// <summary>
        /// Проверка на время годности програмы
        /// </summary>
        public static void CheckTimeToUse()
        {
        }

        /// <summary>
        /// Загрузка игроков из базы
        /// </summary>
        /// <param name="filePath"></param>
        public void LoadPlayersFromBase(string filePath)
        {
            CheckTimeToUse();
            tournament.LoadPlayersFromBase(filePath);
        }

        /// <summary>
        /// Загрузка игроков из файла (pt extension)
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="catId"></param>
        public void LoadPlayersFromFile(string filePath, int catId)
        {
            tournament.LoadPlayersFromFile(filePath, catId);
        }

        /// <summary>
        /// Генерация XML-файла с жеребьевкой
        /// </summary>
        /// <param name="filePath"></param>
        public void GenerateXmlFile(string filePath)
        {
            tournament.GenerateXmlFile(filePath);
        }

        /// <summary>
        /// Экспорт турнира в базу данных
        /// </summary>
        public void ExportToDataBase()
        {
            Save();
            tournament.ExportToDataBase(TempPath, filePath);
        }

        /// <summary>
        /// Отримати всіх гравців по категорії
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<Player> GetPlayersByAgeCategory(int catId)
        {
            return tournament.GetPlayersByAgeCategory(catId);
        }

        public List<PlayerExt> GetPlayersByAgeCategoryDbl(int catId)
        {
            return tournament.GetPlayersByAgeCategoryDbl(catId);
        }

        /// <summary>
        /// Отримати всіх гравців із турніру по категорії
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<PlayerExt> GetPlayersFromTournament(int catId)
        {
            return tournament.GetPlayersFromTournament(catId);
        }
        /// <summary>
        /// Отримати всіх гравців із турніру по категорії із списку 1 чи 2
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PlayerExt> GetPlayersFromTournament(int catId, int list)
        {
            return tournament.GetPlayersFromTournament(catId, list);
        }

        /// <summary>
        /// Додати гравця в базу
        /// </summary>
        /// <param name="player"></param>
        public void InsPlayerToBase(Player player)
        {
            tournament.InsPlayerToBase(player);
        }

        /// <summary>
        /// Додати гравця із бази в турнір
        /// </summary>
        /// <param name="playerId"></param>
        /// <param name="catId"></param>
        public void InsPlayerToTournament(int playerId, int catId)
        {
            tournament.InsPlayerToTournament(playerId, catId);
        }
        /// <summary>
        /// Додати гравця із бази в турнір в 1 чи 2 список
        /// </summary>
        /// <param name="player"></param>
        /// <param name="catId"></param>
        /// <param name="list"></param>
        public void InsPlayerToTournament(Player player, int catId, int list)
        {
            tournament.InsPlayerToTournament(player, catId, list);
        }
        public void InsPlayerToTournament(string basePass, int catId, int list)
        {
            tournament.InsPlayerToTournament(basePass, catId, list);
        }
        public void InsDoublePlayerToTournament(string basePass1, string basePass2, int catId, int list)
        {
            tournament.InsDoublePlayerToTournament(basePass1, basePass2, catId, list);
        }

        /// <summary>
        /// Скопувати гравця із одного списку в інший.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="basePass"></param>
        /// <param name="newList"></param>
        public void CopyPlayerToOtherList(int catId, string basePass, int newList)
        {
            tournament.CopyPlayerToOtherList(catId, basePass, newList);
        }

        /// <summary>
        /// Перемістити гравця із одного списку в інший.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="basePass"></param>
        /// <param name="newList"></param>
        public void MovePlayerToOtherList(int catId, string basePass, int newList)
        {
            tournament.MovePlayerToOtherList(catId, basePass, newList);
        }


        /// <summary>
        /// Зарєєструвати гравця в категорії турніру
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="basePass"></param>
        /// <param name="isSigned"></param>
        public void SignInPlayer(int catId, string basePass, bool isSigned)
        {
            tournament.SignInPlayer(catId, basePass, isSigned);
        }

        /// <summary>
        /// Змінити статус гравця
        /// </summary>
        /// <param name="basePass"></param>
        public void ChangePlayerStatus(int catId, string basePass, int list, int status)
        {
            tournament.ChangePlayerStatus(catId, basePass, list, status);
        }

        /// <summary>
        /// Видалити гравця із турніру
        /// </summary>
        /// <param name="playerId"></param>
        /// <param name="catId"></param>
        public void DelPlayerFromTournament(int playerId, int catId)
        {
            tournament.DelPlayerFromTournament(playerId, catId);
        }

        /// <summary>
        /// Видалити гравця із турніру
        /// </summary>
        /// <param name="pass"></param>
        /// <param name="catId"></param>
        public void DelPlayerFromTournament(string pass, int catId)
        {
            tournament.DelPlayerFromTournament(pass, catId);
        }
        /// <summary>
        /// Видалити гравця із списку в турнірі
        /// </summary>
        /// <param name="pass"></param>
        /// <param name="catId"></param>
        public void DelPlayerFromTournament(string pass, int catId, int list)
        {
            tournament.DelPlayerFromTournament(pass, catId, list);
        }
        /// <summary>
        /// Видалити певну кількість гравця із списку в турнірі
        /// </summary>
        /// <param name="pass"></param>
        /// <param name="catId"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public bool DelPlayerFromTournament(string pass, int catId, int list, int count)
        {
            return tournament.DelPlayerFromTournament(pass, catId, list, count);
        }
        /// <summary>
        /// Добавление игрока з головного меню.
        /// </summary>
        /// <param name="newPlayer"></param>
        public void NewPlayerToTournament(Player newPlayer)
        {
            tournament.NewPlayerToTournament(newPlayer);
        }

        /// <summary>
        /// Додати суддю
        /// </summary>
        /// <param name="lastName"></param>
        /// <param name="firstName"></param>
        public void AddReferee(string lastName, string firstName)
        {
            tournament.AddReferee(lastName, firstName);
        }

        /// <summary>
        /// Змінити суддю
        /// </summary>
        /// <param name="refId"></param>
        /// <param name="lastName"></param>
        /// <param name="firstName"></param>
        public void UpdateReferee(int refId, string lastName, string firstName)
        {
            tournament.UpdateReferee(refId, lastName, firstName);
        }

        /// <summary>
        /// Видалити суддю
        /// </summary>
        /// <param name="refId"></param>
        public void DeleteReferee(int refId)
        {
            tournament.DeleteReferee(refId);
        }

        /// <summary>
        /// Перевірити пов*язаність із суддею інших обєктів турніру
        /// </summary>
        /// <param name="refId"></param>
        public void CheckForDeleteReferee(int refId)
        {
            tournament.CheckForDeleteReferee(refId);
        }

        /// <summary>
        /// Встановити головного судді
        /// </summary>
        /// <param name="lastName"></param>
        /// <param name="firstName"></param>
        public void SetMainReferee(string lastName, string firstName)
        {
            tournament.SetMainReferee(lastName, firstName);
        }

        /// <summary>
        /// Отримати головного суддю
        /// </summary>
        /// <returns></returns>
        public Referee GetMainReferee()
        {
            return tournament.GetMainReferee();
        }

        /// <summary>
        /// Отримати суддю
        /// </summary>
        /// <param name="refId"></param>
        /// <returns></returns>
        public Referee GetReferee(int refId)
        {
            return tournament.GetReferee(refId);
        }

        /// <summary>
        /// Отримати id судді
        /// </summary>
        /// <param name="refName"></param>
        /// <returns></returns>
        public int GetRefereeId(string refName)
        {
            return tournament.GetRefereeId(refName);
        }

        /// <summary>
        /// Отримати усіх суддів турніру
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Referee> GetReferees()
        {
            return tournament.GetReferees();
        }

        /// <summary>
        /// Установка инфы о турнире.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="city"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="key"></param>
        public void SetTournamentInfo(string name, string city, DateTime startDate, DateTime endDate, string key)
        {
            tournament.SetTournamentInfo(name, city, startDate, endDate, key);
        }

        /// <summary>
        /// Проверка инфы о турнире.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="city"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="key"></param>
        public bool CheckTournamentInfo(string name, string city, DateTime startDate, DateTime endDate, string key)
        {
            return tournament.CheckTournamentInfo(name, city, startDate, endDate, key);
        }

        /// <summary>
        /// Получить готовность турнира
        /// </summary>
        /// <returns></returns>
        public bool IsValidTournament()
        {
            return tournament.IsValidTournament();
        }

        /// <summary>
        /// Получить имя турнира.
        /// </summary>
        /// <returns></returns>
        public string GetTournamentName()
        {
            return tournament.GetTournamentName();
        }

        /// <summary>
        /// Получить имя города турнира.
        /// </summary>
        /// <returns></returns>
        public string GetTournamentCity()
        {
            return tournament.GetTournamentCity();
        }

        /// <summary>
        /// Получить ключ турнира.
        /// </summary>
        /// <returns></returns>
        public string GetTournamentKey()
        {
            return tournament.GetTournamentKey();
        }

        /// <summary>
        /// Получить даты турнира.
        /// </summary>
        /// <returns></returns>
        public List<DateTime> GetTournamentDates()
        {
            return tournament.GetTournamentDates();
        }

        /// <summary>
        /// Добавить/удалить категорию с турнира.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="isIn"></param>
        /// <param name="importance"></param>
        public void SetCategory(int catId, bool isIn, char importance)
        {
            tournament.SetCategory(catId, isIn, importance);
        }

        /// <summary>
        /// Получить все категории турнира.
        /// </summary>
        /// <returns></returns>
        public List<AgeCategory> GetAgeCategories()
        {
            return tournament.GetAgeCategories();
        }

        /// <summary>
        /// Получить активные категории турнира.
        /// </summary>
        /// <returns></returns>
        public List<AgeCategory> GetActiveAgeCategories()
        {
            return tournament.GetActiveAgeCategories();
        }

        /// <summary>
        /// Получить категорию турнира.
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public AgeCategory GetAgeCategory(int catId)
        {
            return tournament.GetAgeCategory(catId);
        }

        /// <summary>
        /// Получить дни проведения турнира
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Day> GetDays()
        {
            return tournament.GetDays();
        }

        /// <summary>
        /// Получить календарь турнира.
        /// </summary>
        /// <param name="dayId"></param>
        /// <returns></returns>
        public Dictionary<int, List<TimePlace>> GetTimeTable(int dayId)
        {
            return tournament.GetTimeTable(dayId);
        }

        /// <summary>
        /// Распределить ячейку по времени и полю.
        /// </summary>
        /// <param name="matchId"></param>
        /// <param name="dayId"></param>
        /// <param name="courtId"></param>
        /// <param name="num"></param>
        public void SetMatchToTime(int matchId, int dayId, int courtId, int num)
        {
            tournament.SetMatchToTime(matchId, dayId, courtId, num);
        }

        /// <summary>
        /// Убрать ячейку с календарной таблици турнира.
        /// </summary>
        /// <param name="matchId"></param>
        public bool DelMatchFromTimeGrid(int matchId)
        {
            return tournament.DelMatchFromTimeGrid(matchId);
        }

        /// <summary>
        /// Обчислити кількість гравців у базі.
        /// </summary>
        /// <returns></returns>
        public int GetNumPlayersInBase()
        {
            return tournament.GetNumPlayersInBase();
        }
        /// <summary>
        /// Установить кол-во пар учавствующих в категории.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="drawSize"></param>
        public void SetTournamentMainDrawSize(int catId, int drawSize)
        {
            tournament.SetTournamentMainDrawSize(catId, drawSize);
        }
        /// <summary>
        /// Установить кол-во пар отборочной сетки.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="drawSize"></param>
        public void SetTournamentQualDrawSize(int catId, int drawSize, int winSize)
        {
            tournament.SetTournamentQualDrawSize(catId, drawSize, winSize);
        }
        /// <summary>
        /// Установить кол-во раундов в утешительной сетке.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="maxRound"></param>
        public void SetTournamentMaxConsolationRound(int catId, int maxRound)
        {
            tournament.SetTournamentMaxConsolationRound(catId, maxRound);
        }
        /// <summary>
        /// Получить кол-во пар учавствующих в категории.
        /// </summary>
        /// <param name="catId"></param>
        public int GetTournamentMainDrawSize(int catId)
        {
            return tournament.GetTournamentMainDrawSize(catId);
        }

        public int GetTournamentQualDrawSize(int catId)
        {
            return tournament.GetTournamentQualDrawSize(catId);
        }

        public int GetTournamentQualWinSize(int catId)
        {
            return tournament.GetTournamentQualWinSize(catId);
        }

        /// <summary>
        /// Получить кол-во раундов в утешительной сетке.
        /// </summary>
        /// <param name="catId"></param>
        public int GetTournamentMaxConsolationRound(int catId)
        {
            return tournament.GetTournamentMaxConsolationRound(catId);
        }
        /// <summary>
        /// Получить все раунды утешительной сетки.
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<int> GetConsolationRounds(int catId)
        {
            return tournament.GetConsolationRounds(catId);
        }
        /// <summary>
        /// Получить делегатов основной сетки по категории.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="player1"></param>
        /// <param name="player2"></param>
        public void GetDelegatePlayers(int catId, out string player1, out string player2)
        {
            tournament.GetDelegatePlayers(catId, out player1, out player2);
        }
        /// <summary>
        /// Получить делегатов отборочной по категории.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="player1"></param>
        /// <param name="player2"></param>
        public void GetDelegateQualPlayers(int catId, out string player1, out string player2)
        {
            tournament.GetDelegateQualPlayers(catId, out player1, out player2);
        }
        /// <summary>
        /// Установить делегатов основной сетки по категории.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="player1"></param>
        /// <param name="player2"></param>
        public void SetDelegatePlayers(int catId, string player1, string player2)
        {
            tournament.SetDelegatePlayers(catId, player1, player2);
        }

        /// <summary>
        /// Установить делегатов отборочной по категории.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="player1"></param>
        /// <param name="player2"></param>
        public void SetDelegateQualPlayers(int catId, string player1, string player2)
        {
            tournament.SetDelegateQualPlayers(catId, player1, player2);
        }

        /// <summary>
        /// Начать жеребьевку утешительной сетки по категории.
        /// </summary>
        /// <param name="catId"></param>
        public void StartConsolationDraw(int catId)
        {
            tournament.StartConsolationDraw(catId);
        }

        /// <summary>
        /// Начать жеребьевку квалификационной сетки по категории.
        /// </summary>
        /// <param name="catId"></param>
        public void StartQualDraw(int catId)
        {
            tournament.StartQualDraw(catId);
        }

        /// <summary>
        /// Начать жеребьевку квалификационной сетки по категории
        /// или переустановить результаты жеребьевки (isRestart = true)
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="isRestart"></param>
        public void StartQualDraw(int catId, bool isRestart)
        {
            tournament.StartQualDraw(catId, isRestart);
        }

        /// <summary>
        /// Начать жеребьевку основной сетки по категории.
        /// </summary>
        /// <param name="catId"></param>
        public void StartMainDraw(int catId, int xNum)
        {
            tournament.StartMainDraw(catId, xNum);
        }
        /// <summary>
        /// Начать жеребьевку основной сетки по категории.
        /// Переустановить результаты жеребьевки (isRestart = true)
        /// </summary>
        /// <param name="catId"></param>
        public void StartMainDraw(int catId, int xNum, bool isRestart)
        {
            tournament.StartMainDraw(catId, xNum, isRestart);
        }


        /// <summary>
        /// Начать жеребьевку групповой сетки по категории.
        /// </summary>
        /// <param name="catId"></param>
        public void StartGroupDraw(int catId, int groupsNum, int seedNum, bool is2ndStage)
        {
            tournament.StartGroupDraw(catId, groupsNum, seedNum, is2ndStage);
        }
        /// <summary>
        /// Начать жеребьевку групповой сетки по категории.
        /// Переустановить результаты жеребьевки (isRestart = true)
        /// </summary>
        /// <param name="catId"></param>
        public void StartGroupDraw(int catId, int groupsNum, int seedNum, bool is2ndStage, bool isRestart)
        {
            tournament.StartGroupDraw(catId, groupsNum, seedNum, is2ndStage, isRestart);
        }

        /// <summary>
        /// Записати дані про проходження груп.
        /// </summary>
        /// <param name="catId"></param>
        public void Init2ndStage(int catId, DataTable players)
        {
            tournament.Init2ndStage(catId, players);
        }

        /// <summary>
        /// Отримати ознаку групового ретимента для категорії
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public bool IsGroup(int catId)
        {
            return tournament.IsGroup(catId);
        }

        /// <summary>
        /// Отримати ознаку 2-го етапу для групового категорії
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public bool Is2ndStage(int catId)
        {
            return tournament.Is2ndStage(catId);
        }

        /// <summary>
        /// Отримати ознаку ініціалізації 2-го етапу для групового категорії
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public bool Is2ndStageInited(int catId)
        {
            return tournament.Is2ndStageInited(catId);
        }

        /// <summary>
        /// Получить таблицу группы
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="groupNumber"></param>
        /// <returns></returns>
        public Group GetGroup(int catId, int groupNumber)
        {
            return tournament.GetGroup(catId, groupNumber);
        }

        /// <summary>
        /// Получить количество групп в категории
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public int GetGroupsNum(int catId)
        {
            return tournament.GetGroupsNum(catId);
        }

        /// <summary>
        /// Очистить календарную таблицу
        /// </summary>
        public void ClearTimeTable()
        {
            tournament.ClearTimeTable();
        }

        /// <summary>
        /// Получить матчи отборочной
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<Match> GetQualMatches(int catId)
        {
            return tournament.GetQualMatches(catId);
        }

        /// <summary>
        /// Получить матчи основной
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<Match> GetMainMatches(int catId)
        {
            return tournament.GetMainMatches(catId);
        }

        /// <summary>
        /// Получить матчи утешительной сетки
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="round"></param>
        /// <returns></returns>
        public List<Match> GetConsolationMatches(int catId, int round)
        {
            return tournament.GetConsolationMatches(catId, round);
        }

        /// <summary>
        /// Получить матч по id.
        /// </summary>
        /// <param name="matchId"></param>
        /// <returns></returns>
        public Match GetMatch(int matchId)
        {
            return tournament.GetMatch(matchId);
        }
        /// <summary>
        /// Добавить поле.
        /// </summary>
        /// <param name="name"></param>
        public void AddCourt(string name)
        {
            tournament.AddCourt(name);
        }
        /// <summary>
        /// Обновить поле.
        /// </summary>
        /// <param name="courtId"></param>
        /// <param name="name"></param>
        public void UpdateCourt(int courtId, string name)
        {
            tournament.UpdateCourt(courtId, name);
        }
        /// <summary>
        /// Удалить поле.
        /// </summary>
        /// <param name="courtId"></param>
        public void DeleteCourt(int courtId)
        {
            tournament.DeleteCourt(courtId);
        }
        /// <summary>
        /// Добавить/исключить поле=день
        /// </summary>
        /// <param name="dayId"></param>
        /// <param name="courtId"></param>
        /// <param name="isIn"></param>
        public void SetCourtToDay(int dayId, int courtId, bool isIn)
        {
            tournament.SetCourtToDay(dayId, courtId, isIn);
        }

        /// <summary>
        /// Установить количество раундов.
        /// </summary>
        /// <param name="dayId"></param>
        /// <param name="rounds"></param>
        public void SetDayRounds(int dayId, int rounds)
        {
            tournament.SetDayRounds(dayId, rounds);
        }

        /// <summary>
        /// Установить комнтарии для дня
        /// </summary>
        /// <param name="dayId"></param>
        /// <param name="freeText"></param>
        public void SetDayFreeText(int dayId, string freeText)
        {
            tournament.SetDayFreeText(dayId, freeText);
        }

        /// <summary>
        /// Получить факт доступности поля в день
        /// </summary>
        /// <param name="dayId"></param>
        /// <param name="courtId"></param>
        /// <returns></returns>
        public bool IsCourtInDay(int dayId, int courtId)
        {
            return tournament.IsCourtInDay(dayId, courtId);
        }
        /// <summary>
        /// Получить кол-во раундов.
        /// </summary>
        /// <param name="dayId"></param>
        /// <returns></returns>
        public int GetDayRounds(int dayId)
        {
            return tournament.GetDayRounds(dayId);
        }
        /// <summary>
        /// Получить коментарии для дня
        /// </summary>
        /// <param name="dayId"></param>
        /// <returns></returns>
        public string GetDayFreeText(int dayId)
        {
            return tournament.GetDayFreeText(dayId);
        }

        /// <summary>
        /// Получить все поля турнира.
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Court> GetCourts()
        {
            return tournament.GetCourts();
        }
        /// <summary>
        /// Проверить наличие матчей у корта.
        /// </summary>
        /// <param name="courtId"></param>
        /// <returns></returns>
        public bool CheckMatchesForCourt(int courtId)
        {
            return tournament.CheckMatchesForCourt(courtId);
        }
        /// <summary>
        /// Получить сеты отборочной
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<Leg> GetQualLegs(int catId)
        {
            return tournament.GetQualLegs(catId);
        }
        /// <summary>
        /// Получить сеты основной
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<Leg> GetMainLegs(int catId)
        {
            return tournament.GetMainLegs(catId);
        }
        /// <summary>
        /// Получить сеты утешительной сетки
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="round"></param>
        /// <returns></returns>
        public List<Leg> GetConsolationLegs(int catId, int round)
        {
            return tournament.GetConsolationLegs(catId, round);
        }

        /// <summary>
        /// Установить посев.
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="seed"></param>
        public void StartSeeding(int catId, int list, int seed)
        {
            tournament.StartSeeding(catId, list, seed);
        }

        /// <summary>
        /// Получить игрока по паспорту.
        /// </summary>
        /// <param name="playerPass"></param>
        /// <returns></returns>
        public Player GetPlayer(string playerPass)
        {
            return tournament.GetPlayer(playerPass);
        }
        /// <summary>
        /// Получить игрока.
        /// </summary>
        /// <param name="playerPass"></param>
        /// <returns></returns>
        public PlayerExt GetPlayerByPass(int catId, string playerPass)
        {
            return tournament.GetPlayerByPass(catId, playerPass);
        }

        public PlayerExt GetPlayerByPass(int catId, string playerPass, int list)
        {
            return tournament.GetPlayerByPass(catId, playerPass, list);
        }

        public PlayerExt GetPlayerByPass(int catId, string playerPass, bool isMainGrid)
        {
            return tournament.GetPlayerByPass(catId, playerPass, isMainGrid ? (int)Lists.Main : (int)Lists.Qual);
        }

        /// <summary>
        /// Продвинуть победителей по матчам отборочной.
        /// </summary>
        /// <param name="catId"></param>
        public void PushQualWinners(int catId)
        {
            tournament.PushQualWinners(catId);
        }

        /// <summary>
        /// Продвинуть победителей по матчам основной.
        /// </summary>
        /// <param name="catId"></param>
        public void PushMainWinners(int catId)
        {
            tournament.PushMainWinners(catId);
        }

        /// <summary>
        /// Получить календарную таблицу.
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Dictionary<int, List<TimePlace>>> GetTimeGrid()
        {
            return tournament.GetTimeGrid();
        }
        /// <summary>
        /// Получить категорию найденного матча.
        /// </summary>
        /// <param name="matchId"></param>
        /// <returns></returns>
        public int GetMatchCategory(int matchId)
        {
            return tournament.GetMatchCategory(matchId);
        }
        /// <summary>
        /// Получить категорию найденного матча.
        /// </summary>
        /// <param name="matchId"></param>
        /// <returns></returns>
        public int GetMatchCategoryId(int matchId, out bool isInMain)
        {
            return tournament.GetMatchCategory(matchId, out isInMain);
        }
        /// <summary>
        /// Получить категорию найденного матча.
        /// </summary>
        /// <param name="matchId"></param>
        /// <returns></returns>
        public int GetMatchCategory(int matchId, out bool isInMain, out int consolationR)
        {
            return tournament.GetMatchCategory(matchId, out isInMain, out consolationR);
        }
        /// <summary>
        /// Назначить судью.
        /// </summary>
        /// <param name="matchId"></param>
        /// <param name="refId"></param>
        public void SetRefereeToMatch(int matchId, int refId)
        {
            tournament.SetRefereeToMatch(matchId, refId);
        }

        /// <summary>
        /// Получить участников посева.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PlayerExt> GetSeedPlayers(int catId, int list)
        {
            return tournament.GetSeedPlayers(catId, list);
        }
        /// <summary>
        /// Получить учасников списка щасливых лузеров.
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<PlayerExt> GetLLPlayers(int catId)
        {
            return tournament.GetLLPlayers(catId);
        }

        /// <summary>
        /// Отчет о нарушениях
        /// </summary>
        public string ReportViolation
        {
            set 
            {
                tournament.reportViolation = value;
            }
            get 
            {
                if (tournament.reportViolation == null)
                {
                    return "";
                }
                return tournament.reportViolation;
            }
        }

        /// <summary>
        /// Отчет о кардинальном нарушении
        /// </summary>
        public string ReportHardViolation
        {
            set 
            {
                tournament.reportHardViolation = value;
            }
            get 
            {
                if (tournament.reportHardViolation == null)
                {
                    return "";
                }
                return tournament.reportHardViolation;
            }
        }

        /// <summary>
        /// Отчет о главном судье
        /// </summary>
        public string ReportMainReferee
        {
            set 
            {
                tournament.reportMainReferee = value;
            }
            get 
            {
                if (tournament.reportMainReferee == null)
                {
                    return "";
                }
                return tournament.reportMainReferee;
            }
        }

        /// <summary>
        /// Отчет о Турнирном директоре
        /// </summary>
        public string ReportDirector
        {
            set 
            {
                tournament.reportDirector = value;
            }
            get 
            {
                if (tournament.reportDirector == null)
                {
                    return "";
                }
                return tournament.reportDirector;
            }
        }

        public DateTime GetQualDrawTime(int catId)
        {
            return tournament.GetQualDrawTime(catId);
        }

        public DateTime GetMainDrawTime(int catId)
        {
            return tournament.GetMainDrawTime(catId);
        }

        public DateTime GetGroupDrawTime(int catId)
        {
            return tournament.GetGroupDrawTime(catId);
        }

        public void ReplacePlayer(int catId, int matchId, string searchPass, string replacePass)
        {
            tournament.ReplacePlayer(catId, matchId, searchPass, replacePass);
        }

        public Dictionary<string, List<string>> FoulsReport
        {
            get { return tournament.FoulsReport; }
        }

        public List<PlayerExt> GetAllPlayers()
        {
            return tournament.GetAllPlayers();
        }

        public void AddFoulReport(string basePass, string foulReport)
        {
            tournament.AddFoulReport(basePass, foulReport);
        }

        public void ClearFoulReport()
        {
            tournament.ClearFoulReport();
        }

        public List<Player> GetAllBasePlayers()
        {
            return tournament.GetAllBasePlayers();
        }

        public string BallSponsorImage
        {
            get { return tournament.BallSponsorImage; }
            set { tournament.BallSponsorImage = value; }
        }

        public bool IsShortSets(int catId)
        {
            return tournament.IsShortSets(catId);
        }

        public bool IsLongTieBreak(int catId)
        {
            return tournament.IsLongTieBreak(catId);
        }

        public void SetShortSets(int catId, bool value)
        {
            tournament.SetShortSets(catId, value);
        }

        public void SetLongTieBreak(int catId, bool value)
        {
            tournament.SetLongTieBreak(catId, value);
        }

        public List<DateTime> GetMainGridHistory(int catId)
        {
            return tournament.GetMainGridHistory(catId);
        }

        public List<DateTime> GetQualGridHistory(int catId)
        {
            return tournament.GetQualGridHistory(catId);
        }

        public List<DateTime> GetGroupGridHistory(int catId)
        {
            return tournament.GetGroupGridHistory(catId);
        }

        public void AuthorizePlayersOnline()
        {
            tournament.AuthorizePlayersOnline(TempPath);
        }

        public void RestoreTournamentOnline()
        {
            string localFilePath = LocalPath + "\\download_tournament.pt";
            Stream file = tournament.RestoreTournamentOnline();

            if (file != null)
            {
                //Запись загруженного файла.

                using (file)
                using (FileStream fs = new FileStream(localFilePath, FileMode.Create))
                {
                    int bufferSize = 1024;
                    Byte[] buffer = new Byte[bufferSize];
                    int bytesRead = 0;
                    // read from the input stream 1K at a time and write
                    // them to the output stream
                    while ((bytesRead = file.Read(buffer, 0, bufferSize)) > 0)
                    {
                        fs.Write(buffer, 0, bytesRead);
                    }
                }


                //Проверка записанного файла.
                FileInfo fi = new FileInfo(localFilePath);
                if (fi.Length == 0)
                {
                    throw new Exception("Нема чого імпортувати");
                }

                // открытие турнира локально без изменения расположения.
                string currentFilePath = filePath;
                try
                {
                    Open(localFilePath);
                }
                finally
                {
                    filePath = currentFilePath;
                }
            }
        }

        public void CheckDrawingPermission()
        {
            tournament.CheckDrawingPermission();
        }

        public void CheckDrawingPermission(string drawType)
        {
            tournament.CheckDrawingPermission(drawType);
        }

        public void LoadPlayersFromDataBase()
        {
            tournament.LoadPlayersFromDataBase();
        }

        public List<string> Sponsor
        {
            get { return tournament.sponsor; }
            set { tournament.sponsor = value; }
        }
    }
}
