using System;

namespace OBTANOR
{
    /// <summary>
    /// Enthält die Signatur der öffentlichen Schnittstelle dieser DLL.
    /// </summary>
    public interface IAlrinorAdress
    {
        /// <summary>
        /// Initialisiert die Adress-Datenbank anhand der übergebenen Konfigurationszeichenkette.
        /// </summary>
        /// <param name="cfgString">Konfigurationszeichenkette für die Datenbankinitialisierung
        /// (Verzeichnis, in dem die Datendateien liegen).
        /// </param>
        /// <returns>Liefert -1 im Fehlerfalle, ansonsten 0</returns>
        int AdrInit(string cfgString);

        /// <summary>
        /// Schliesst die Datenbankverbindung (deactiviert die Datenbank)
        /// </summary>
        /// <returns>Liefert -1 im Fehlerfalle, ansonsten 0</returns>
        int AdrClose();

        /// <summary>
        /// Öffnet ein Dialogfeld um die Daten einer Person auszuwählen.
        /// Mit dem Prefix '*' am Anfang der ID wird die Person mit dieser ID im Dialogfeld vorgewählt;
        /// ohne Prefix enthält der Wert die auszuschliessenden IDs (jeweils mit '|' abgeschlossen).
        /// </summary>
        /// <param name="hWnd">Handle des Fensters, von dem aus der Browser aufgerufen wird</param>
        /// <param name="prsId">User-ID-String (wird vom Aufrufer dem Winpac übergeben)</param>
        /// <returns>Liefert -1 im Fehlerfalle,
        /// ansonsten der Status der Prsonen-Suche (Rückgabewert von AdrReadByID(), 0 falls OK)</returns>
        int AdrSelect(int hWnd, string prsId);

        /// <summary>
        /// Ermittelt die Daten der Person, mit der ID prsId aus der Datenbank.
        /// </summary>
        /// <param name="prsId">ID der Person</param>
        /// <param name="mode">Im System nicht relevant, soll 0 sein.</param>
        /// <returns>Liefert -1 im Fehlerfalle, ansonsten 0</returns>
        int AdrReadByID(string prsId, int mode);

        /// <summary>
        /// Liefert den Wert des Feldes mit der Nummer fldId in der zuletzt eingelesenen
        /// Person (siehe AdrReadByID()) oder in der zuletzt gewählten Person
        /// (siehe Methode AdrSelect). Kann kein Wert ermittelt werden,
        /// wird eine leere Zeichenkette geliefert.
        /// </summary>
        string AdrGetAddresse(int fldId);
    }

    /// <summary>
    /// Enthält die Nummern der einzelnen Felder
    /// </summary>
    public enum EFld
    {
        /// <summary>
        /// The field number sent over COM is cast to this enum. Gaps such as 9 or 20 are not mapped
        /// and give an empty string.
        /// </summary>
        None = -1,
        PersonId = 0,
        LastName = 1,
        FirstName = 2,
        Street = 3,
        InfoLine = 4,  // Zusatz
        Zip = 5,
        City = 6,
        Canton = 7,
        Birthdate = 8,
        /// <summary>
        /// Number 9 is not used.
        /// </summary>
        SVN_CH = 10,
        Gender = 11,
        Marital = 12,
        DateMarriage = 13,
        DateSeparation = 14,
        Unit = 15, // Gruppe
        Division = 16, // Abteilung
        Language = 17,
        JobLocation = 18, // Arbeitsort
        JobPosition = 19, // Stellung
        /// <summary>
        /// Numbers 20 to 22 are not used.
        /// </summary>
        PhonePrivate = 23,
        PhoneBusiness = 24,
        MobilePrivate = 25,
        MobileBusiness = 26,
        MailPrivate = 27,
        MailBusiness = 28,
        AdrSalutation = 29, // Anrede
        LtrSalutation = 30, // Briefanrede
        Nickname = 31,
        Nationality = 32, // Heimatland
        HomeTown = 33, // Heimatort
        HomeCanton = 34, // Heimatkanton
        Birthplace = 35, // Geburtsort
        ZemisNo = 36, // ZemisNr
        /// <summary>
        /// Numbers 37 to 41 are not used.
        /// </summary>
        WorkPermit = 42,
        WorkPermitFrom = 43,
        WorkPermitUntil = 44,
        JobStart = 45,
        /// <summary>
        /// The highest value. It must stay below PrsRecCur.cMaxIndex, which is 61.
        /// </summary>
        PaymentIBAN = 60,
    }
}
