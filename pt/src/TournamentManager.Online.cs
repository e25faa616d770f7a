using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace pt
{
    /// <summary>
    /// Експорт турніру та онлайн-сервіси федерації.
    /// Сервіси - адреси з Settings, запити через проксі за замовчуванням:
    /// гравці - рядками формату файлу бази гравців (UTF-8), турнір - файлом турніру;
    /// ключ турніру та пароль експорту - параметри key та password.
    /// </summary>
    internal partial class TournamentManager
    {
        #region XML
        /// <summary>
        /// XML-файл (UTF-8): турнір (назва, місто, дати), сітки активних категорій
        /// (кваліфікація, основна сітка або групи, втішні сітки) та розклад.
        /// </summary>
        public void GenerateXmlFile(string filePath)
        {
            XmlTextWriter xml = new XmlTextWriter(filePath, Encoding.UTF8);
            try
            {
                xml.Formatting = Formatting.Indented;
                xml.WriteStartDocument();
                xml.WriteStartElement("tournament");
                xml.WriteElementString("name", GetTournamentName());
                xml.WriteElementString("city", GetTournamentCity());
                xml.WriteElementString("start_date", settings.TournamentStartDate.ToString("dd.MM.yyyy"));
                xml.WriteElementString("end_date", settings.TournamentEndDate.ToString("dd.MM.yyyy"));
                xml.WriteStartElement("categories");
                foreach (AgeCategory cat in GetActiveAgeCategories())
                {
                    int catId = ageCategories.IndexOf(cat);
                    Tournament tour = tournaments[catId];
                    xml.WriteStartElement("category");
                    xml.WriteElementString("id", catId.ToString());
                    xml.WriteElementString("name", cat.ToString());
                    xml.WriteStartElement("draws");
                    WriteDrawXml(xml, "qualifying", 0, tour.GetQualLegs());
                    // Основна сітка разом з груповим етапом та матчем за 3 місце, як у програмі.
                    WriteDrawXml(xml, "main", 0, tour.GetMainLegs());
                    foreach (KeyValuePair<int, MatchGridM> pair in tour.ConsolationGrids)
                        if (pair.Key != (int)Consolations.C3)
                            WriteDrawXml(xml, "consolation", pair.Key, pair.Value.Legs);
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
                timeTable.GenerateXml(xml);
                xml.WriteEndElement();
                xml.WriteEndDocument();
            }
            finally
            {
                xml.Close();
            }
        }

        /// <summary>
        /// Сітка: раунди за назвою, у них матчі з гравцями (код та ім'я), результатом і переможцем.
        /// Сітка без раундів не пишеться.
        /// </summary>
        private static void WriteDrawXml(XmlTextWriter xml, string type, int round, List<Leg> legs)
        {
            if (legs.Count == 0)
                return;
            xml.WriteStartElement("draw");
            xml.WriteElementString("type", type);
            if (round != 0)
                xml.WriteElementString("round", round.ToString());
            xml.WriteStartElement("legs");
            foreach (Leg leg in legs)
            {
                xml.WriteStartElement("leg");
                xml.WriteElementString("name", leg.ToString());
                xml.WriteStartElement("matches");
                foreach (Match match in leg.GetAllMatches())
                {
                    xml.WriteStartElement("match");
                    xml.WriteElementString("match_id", match.MatchId.ToString());
                    xml.WriteStartElement("player1");
                    xml.WriteElementString("pass", match.Player1);
                    xml.WriteElementString("team", match.Team1);
                    xml.WriteEndElement();
                    xml.WriteStartElement("player2");
                    xml.WriteElementString("pass", match.Player2);
                    xml.WriteElementString("team", match.Team2);
                    xml.WriteEndElement();
                    xml.WriteElementString("result", match.ResultString().Trim());
                    xml.WriteElementString("winner", match.Winner);
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
            xml.WriteEndElement();
        }
        #endregion

        #region Сервіси федерації
        /// <summary>
        /// Гравці бази федерації (формат файлу бази гравців) додаються до бази турніру.
        /// </summary>
        public void LoadPlayersFromDataBase()
        {
            byte[] answer = Request(settings.LoadPlayersUrlAdress, null,
                "Неможливо завантажити гравців з бази федерації");
            using (StreamReader reader = new StreamReader(new MemoryStream(answer), Encoding.UTF8))
                LoadPlayers(reader);
        }

        /// <summary>
        /// Надсилає гравців бази, що стоять за заявками турніру (у пар - обох), і записує
        /// id федерації тим, кого вона знає: у базі та в заявках (пара - коли відомі обоє).
        /// </summary>
        public void AuthorizePlayersOnline(string tempPath)
        {
            StringBuilder lines = new StringBuilder();
            List<string> sent = new List<string>();
            foreach (PlayerExt entry in GetAllPlayers())
            {
                foreach (string pass in entry.isSingle ? new[] { entry.BasePass } : new[] { entry.BasePassDbl1, entry.BasePassDbl2 })
                {
                    Player player = GetPlayer(pass);
                    if (player == null || sent.Contains(pass))
                        continue;
                    sent.Add(pass);
                    lines.Append(PlayerLine(player)).Append('\n');
                }
            }
            if (sent.Count == 0)
                throw new Exception("У турнірі немає гравців для авторизації");

            byte[] answer = Request(settings.AuthorizeUrlAdress, Encoding.UTF8.GetBytes(lines.ToString()),
                "Неможливо авторизувати гравців");
            Dictionary<string, int> ids = new Dictionary<string, int>();
            foreach (string line in Encoding.UTF8.GetString(answer).Split('\n'))
            {
                string[] f = line.Split(';');
                int id;
                if (f.Length > 7 && int.TryParse(f[7].Trim(), out id) && id != 0)
                    ids[f[0].Trim()] = id;
            }

            foreach (Player player in players)
                if (ids.ContainsKey(player.BasePass))
                    player.IdFromBase = ids[player.BasePass];
            foreach (Tournament tour in tournaments)
                foreach (PlayerExt entry in tour.Players)
                {
                    if (entry.isSingle && ids.ContainsKey(entry.BasePass))
                        entry.IdFromBase = ids[entry.BasePass];
                    else if (!entry.isSingle && ids.ContainsKey(entry.BasePassDbl1) && ids.ContainsKey(entry.BasePassDbl2))
                        entry.IdFromBase = ids[entry.BasePassDbl1];
                }
        }

        /// <summary>
        /// Надсилає збережений файл турніру з ключем турніру та паролем експорту.
        /// </summary>
        public void ExportToDataBase(string tempPath, string filePath)
        {
            if (GetTournamentKey() == "")
                throw new Exception("Не задано ключ турніру");
            string url = settings.ExportUrlAdress + "&key=" + Uri.EscapeDataString(GetTournamentKey())
                + "&password=" + Uri.EscapeDataString(settings.ExportPassword);
            Request(url, File.ReadAllBytes(filePath), "Турнір не експортовано до бази федерації");
        }

        /// <summary>
        /// Файл турніру, востаннє експортований з цим ключем.
        /// </summary>
        public Stream RestoreTournamentOnline()
        {
            if (GetTournamentKey() == "")
                throw new Exception("Не задано ключ турніру");
            byte[] answer = Request(settings.RestoreTournamentUrl + "&key=" + Uri.EscapeDataString(GetTournamentKey()), null,
                "Неможливо відновити турнір з бази федерації");
            return new MemoryStream(answer);
        }

        /// <summary>
        /// Рядок гравця у форматі файлу бази гравців, з id федерації.
        /// </summary>
        private static string PlayerLine(Player p)
        {
            return string.Join(";", new[] { p.BasePass, p.LastName, p.FirstName, p.City,
                p.BirthDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), p.IsMale ? "M" : "F",
                p.Rating.Value.ToString(), p.IdFromBase.ToString() });
        }

        /// <summary>
        /// GET (body == null) або POST body; відмова сервера чи відсутність зв'язку - Exception з
        /// повідомленням message та відповіддю сервера.
        /// </summary>
        private static byte[] Request(string url, byte[] body, string message)
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    return body == null ? client.DownloadData(url) : client.UploadData(url, "POST", body);
                }
                catch (WebException ex)
                {
                    HttpWebResponse response = ex.Response as HttpWebResponse;
                    if (response == null)
                        throw new Exception(message + ": немає зв'язку з сервером федерації", ex);
                    string reason;
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        reason = reader.ReadToEnd().Trim();
                    throw new Exception(message + ": " + (reason != "" ? reason : "сервер відповів " + (int)response.StatusCode), ex);
                }
            }
        }
        #endregion
    }
}
