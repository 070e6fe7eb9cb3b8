using UnityEngine;
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Class for handling languages. Loads language pack from a binary file and gives the ability to safely
/// read string translations out 
/// </summary>
public static class LanguagePack
{
    // Main storage for languages
    private static Dictionary<string, string> StringTranslations;

    // Size of string for deserialization
    private const int MAX_STRING_LETTERS = 1536;

    // Number of languages in the loaded pack
    private static int numLanguages = 0;

    // Currently selected language
    private static int currentLanguageID = -1;

    private static byte[] byteBuffer = new byte[MAX_STRING_LETTERS];

    // Storing news that may be taken anywhere
    public static string news = null;
    public static string newsHeader = null;

    /// <summary>
    /// Gets current ID for selected language
    /// </summary>
    public static int GetCurrentLangID
    {
        get
        {
            return currentLanguageID;
        }
    }

    /// <summary>
    /// Create the language dictionary from deserialized language pack
    /// </summary>
    /// <param name="langPack">Language pack .txt file with translations</param>
    /// <param name="selectedLanguage">Index of selected language</param>
    public static void Create(MemoryStream langPack, int selectedLanguage)
    {
        try
        {
            BinaryReader reader = new BinaryReader(langPack);
            DeserializeLanguagePack(reader, selectedLanguage);

            reader.Close();
            currentLanguageID = selectedLanguage;
        }
        catch (Exception e)
        {
            Debug.Log("Error when loading lang pack!");
            Debug.Log(e.StackTrace);
        }
    }

    /// <summary>
    /// Returns string from translations for certain ID
    /// </summary>
    /// <param name="stringID">Name of TID string</param>
    /// <returns>Translated string</returns>
    public static string GetTranslatedString(string stringID)
    {
        string returnString;

        if (StringTranslations == null)
        {
            return stringID;
        }

        try
        {
            returnString = StringTranslations[stringID];
        }
        catch (Exception)
        {
            UnityEngine.Debug.Log("Exception when taking string: " + currentLanguageID + "," + stringID + ",");
            return stringID;
        }

        return returnString;
    }

    private static int ReverseShort(short val)
    {
        byte[] bytes = BitConverter.GetBytes(val);
        if (BitConverter.IsLittleEndian)
        {
            byte b;
            int y = bytes.Length - 1;
            for (int i = 0; i < bytes.Length / 2; ++i)
            {
                b = bytes[i];
                bytes[i] = bytes[y];
                bytes[y] = b;
                --y;
            }
        }
        return BitConverter.ToInt16(bytes, 0);
    }

    private static int ReverseInt(int val)
    {
        byte[] bytes = BitConverter.GetBytes(val);
        if (BitConverter.IsLittleEndian)
        {
            byte b;
            int y = bytes.Length - 1;
            for (int i = 0; i < bytes.Length / 2; ++i)
            {
                b = bytes[i];
                bytes[i] = bytes[y];
                bytes[y] = b;
                --y;
            }
        }
        return BitConverter.ToInt32(bytes, 0);
    }

    /// <summary>
    /// Deserializes a UTF-8 encoded string
    /// </summary>
    /// <param name="dis">input stream</param>
    /// <returns>Deserialized string from file format</returns>
    private static string DeSerializeString(BinaryReader dis)
    {
        int stringLength = ReverseInt(dis.ReadInt32());
        UnityEngine.Debug.Log("Length: " + stringLength);
        byteBuffer = dis.ReadBytes(stringLength);
        return Encoding.UTF8.GetString(byteBuffer, 0, byteBuffer.Length);
    }

    /// <summary>
    /// Deserializes string, which is 2-bytes long
    /// </summary>
    /// <param name="dis">input stream</param>
    /// <returns>Deserialized string from file format</returns>
    private static string DeSerializeString2(BinaryReader dis)
    {
        int stringLength = ReverseInt(dis.ReadInt32());
        UnityEngine.Debug.Log("Length: " + stringLength);

        string s = string.Empty;
        for (int i = 0; i < stringLength; ++i)
        {
            s += (char)ReverseShort(dis.ReadInt16());
        }
        return s;
    }

    /// <summary>
    /// Deserializes the full language pack
    /// </summary>
    /// <param name="dis">input stream</param>
    private static void DeserializeLanguagePack(BinaryReader dis, int selectedLanguage)
    {
        int numStrings = ReverseInt(dis.ReadInt32());
        UnityEngine.Debug.Log("Number of stringIDs = " + numStrings);

        UnityEngine.Debug.Log("Deserializing IDs");

        // Save original ordering
        List<string> indexArray = new List<string>();
        for (int i = 0; i < numStrings; ++i)
        {
            dis.ReadInt32();
            string langIDString = DeSerializeString(dis);
            UnityEngine.Debug.Log("String: " + langIDString);
            indexArray.Add(langIDString);
            dis.ReadInt32();
        }

        numLanguages = ReverseInt(dis.ReadInt32());
        UnityEngine.Debug.Log("Number of languages = " + numLanguages);

        StringTranslations = new Dictionary<string, string>();

        UnityEngine.Debug.Log("Deserializing translated strings");

        for (int langIter = 0; langIter < numLanguages; ++langIter)
        {
            int lengthLangName = ReverseInt(dis.ReadInt32());
             
            dis.ReadBytes(lengthLangName * 2); // Language name

            for (int j = 0; j < numStrings; ++j)
            {
                if (selectedLanguage == langIter)
                {
                    string translated = DeSerializeString2(dis);
                    UnityEngine.Debug.Log("Translated string: " + translated);
                    StringTranslations.Add(indexArray[j], translated);
                }
                else
                {
                    // Read the string.
                    int lengthTranslated = ReverseInt(dis.ReadInt32());
                    dis.ReadBytes(lengthTranslated * 2);
                }
            }

            // Read the images
            int imageFileCount = ReverseInt(dis.ReadInt32()); 
            for (int j = 0; j < imageFileCount; ++j)
            {
                int lengthFileName = ReverseInt(dis.ReadInt32());
                dis.ReadBytes(lengthFileName); // Read the name of file
            }
        }
    }

    public static void NextLanguage()
    {
        currentLanguageID = (currentLanguageID + 1) % numLanguages;
    }
}
