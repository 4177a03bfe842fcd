namespace Diagnostic_downloader
{
    // public class that holds all information about user like user name, surname, authorization, licence...

    public static class User
    {
        public static string licencePath = ""; // this is path on Diag/System computer where is located licence file, is it .dlc file (usb licence)
        public static string userName = ""; // this is user name which is in licence
        public static string userSurname = ""; // this is user surname which is in licence
        public static string userCompany = ""; // this is user company which is in licence
        public static int licenceCountApplication = 0; // how many applications are listed in licence
        /// <summary>
        /// This holds a fixed 10 slots. SaveUsersInformation copies every element of the array it
        /// is given, so more than 10 entries throws IndexOutOfRangeException.
        /// </summary>
        public static string[] licenceApplication = new string[10]; // this are applications listed in licence (maximum 10 application)
        public static int userAuthorization = 0; // this is user authorization level like 10,30,50...
        public static string usesrPassword = ""; // his is password which is in licence
        public static string licenceHash = ""; // this is hash value of result string from licence file
        public static string licenceDate = ""; // this is licence date
        public static string licenceIdentification = ""; // this is licence identification which is in licence (application name)
        public static string licenceEndingDate = ""; // this is licence ending date
        public static string userIdForSignature = "";
        public static string userAuthorizationString = "";

        public static void SaveUsersInformation(string lP, string uN, string uS, string uC, int lCA, string[] lA, int uA, string uP, string lH, string lD, string lI, string lED, string uIFS, string uAS)
        {
            licencePath = lP;
            userName = uN;
            userSurname = uS;
            userCompany = uC;
            licenceCountApplication = lCA;
            // The loop copies lA.Length items, not lCA. Slots past lA.Length keep their previous
            // values unless ClearUserInformation ran first.
            for (int i = 0; i < lA.Length; i++)
            {
                licenceApplication[i] = lA[i];
            }
            userAuthorization = uA;
            usesrPassword = uP;
            licenceHash = lH;
            licenceDate = lD;
            licenceIdentification = lI;
            licenceEndingDate = lED;
            userIdForSignature = uIFS;
            userAuthorizationString = uAS;
        }

        /// <summary>
        /// Resets every field to empty or 0, and empties each application slot rather than setting
        /// it to null.
        /// </summary>
        public static void ClearUserInformation()
        {
            licencePath = "";
            userName = "";
            userSurname = "";
            userCompany = "";
            licenceCountApplication = 0;
            // The array itself is kept, so its size stays at 10.
            for (int i = 0; i < licenceApplication.Length; i++)
            {
                licenceApplication[i] = "";
            }
            userAuthorization = 0;
            usesrPassword = "";
            licenceHash = "";
            licenceDate = "";
            licenceIdentification = "";
            licenceEndingDate = "";
            userIdForSignature = "";
            userAuthorizationString = "";
        }
    }
}
