using System;
using System.IO;

namespace pt
{
    /// <summary>
    /// Експорт турніру та онлайн-сервіси федерації.
    /// </summary>
    internal partial class TournamentManager
    {
        public void GenerateXmlFile(string filePath)
        {
            throw new NotSupportedException("Експорт у XML ще не підтримується");
        }

        public void LoadPlayersFromDataBase()
        {
            throw new NotSupportedException("Завантаження з бази федерації ще не підтримується");
        }

        public void AuthorizePlayersOnline(string tempPath)
        {
            throw new NotSupportedException("Авторизація гравців ще не підтримується");
        }

        public void ExportToDataBase(string tempPath, string filePath)
        {
            throw new NotSupportedException("Експорт у базу федерації ще не підтримується");
        }

        public Stream RestoreTournamentOnline()
        {
            throw new NotSupportedException("Відновлення з бази федерації ще не підтримується");
        }
    }
}
