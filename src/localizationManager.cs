/*
 * Loads per-language UI strings from an XML resource and returns them by id for the language in
 * use. init must run before GetText: it creates the dictionary, fills one id-to-text table per
 * language code through initStrings, and then maps a language name to a code, falling back to
 * "en". GetApplicationSystemLanguage supplies a SystemLanguage, read on Android from the device
 * locale and elsewhere from Unity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;



public class LocalizationManager   {

    public static LocalizationManager instance;
    /// <summary>
    /// Each code is read through reflection as a field name on the string node type, so every code
    /// here needs a matching field.
    /// </summary>
    private string[] languages = { "en", "de", "fr", "es", "pt", "it","ru"};

    /// <summary>
    /// Maps language names to codes. Slovak deliberately reuses English.
    /// </summary>
    private Dictionary<string, string> unityLanguages = new Dictionary<string, string>();
    private Dictionary<string, Dictionary<string, string>> localizedContent;

    /// <summary>
    /// Creates the single instance on first access.
    /// </summary>
    public static LocalizationManager i {
        get {
            if(instance == null)
            {
                instance = new LocalizationManager();
            }
            return instance;
        }
    }
    
    private string _currentLanguage = "en";

    public LocalizationManager()
    {
        unityLanguages.Add("English", "en");
        unityLanguages.Add("German", "de");
        unityLanguages.Add("French", "fr");
        unityLanguages.Add("Spanish", "es");
        unityLanguages.Add("Portuguese", "pt");
        unityLanguages.Add("Italian", "it");
        unityLanguages.Add("Russian", "ru");
        unityLanguages.Add("Slovak","en");


    }

    // initialize the stings
    public void initStrings()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(XMLLocalizedStringContainer));
        // Reads the TextAsset "localized_texts/LStrings" from Resources and deserializes its
        // bytes.
        Stream reader = new MemoryStream((UnityEngine.Resources.Load("localized_texts/" + "LStrings") as UnityEngine.TextAsset).bytes, false);
        XMLLocalizedStringContainer localizedStrings = serializer.Deserialize(reader) as XMLLocalizedStringContainer;
        reader.Close();

        for (int i = 0; i < languages.Length; i++)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            string currentLanguage = languages[i];

            for (int j = 0; j < localizedStrings.xmlLocalizedStringNodes.Count; j++)
            {
                // Reads the field named by the language code, for example node.de, from each node.
                string text = (string)localizedStrings.xmlLocalizedStringNodes[j].GetType().GetField(currentLanguage).GetValue(localizedStrings.xmlLocalizedStringNodes[j]);
                texts.Add(localizedStrings.xmlLocalizedStringNodes[j].id, text);
            }
            localizedContent.Add(currentLanguage, texts);
        }
    }


    //get the correct application language
    public static SystemLanguage GetApplicationSystemLanguage()
    {
        string language = "English";

        try
        {
            
            // Off Android this class cannot be created, and the catch falls back to Unity's own
            // language.
            var locale = new AndroidJavaClass("java/util/Locale");
            var localeLanguage = locale.CallStatic<AndroidJavaObject>("getDefault");
            var localeCountryCode = locale.GetStatic<AndroidJavaObject>("US");
            // Asks for the locale's language name in US English, for example "German", so it can
            // match a SystemLanguage member name.
            language = localeLanguage.Call<string>("getDisplayLanguage", localeCountryCode);
        }
        catch
        {
            return Application.systemLanguage; // returns on platforms other than Android
        }
        SystemLanguage result;


        try
        {
            // A name with no matching enum member gives Unknown instead of an exception.
            result = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), language);
        }
        catch (Exception)
        {
            result = SystemLanguage.Unknown;
        }
        return result;
    }

    public void init(string currentLanguage)
    {
        // Recreating the dictionary first lets init run more than once without initStrings' Add
        // calls colliding.
        localizedContent = new Dictionary<string, Dictionary<string, string>>();
        initStrings();


        string languageCode;
        // currentLanguage is a name such as "French", which gives "fr". Unlisted names get "en".
        if (unityLanguages.TryGetValue(currentLanguage, out languageCode))
        {
            _currentLanguage = languageCode;
        }
        else
        {
           _currentLanguage = "en";
        }
     
    }


    public string GetText(string ID)
    {

        try
        {
            // An id missing from the table returns an empty string. init must already have run.
            return localizedContent[_currentLanguage][ID];
        }
        catch (KeyNotFoundException)
        {
            return "";
        }

    }
}
