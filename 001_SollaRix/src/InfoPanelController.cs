/*
 * Drives a single info panel that shows a title, a level line, a description, up to seven named
 * parameter rows and one preview picture for a selected building, tile or trap. On setup the panel
 * scans its "Background" children, holding rows named like "parameter_N" in slots and pictures
 * named like "preview_X" by key, and then hides itself. Each Set_ method clears the panel, writes
 * the labels, picks a preview, adds rows and then fills their values. Rows are tracked in two
 * parallel seven-slot arrays, where a null name means a free slot. Other code reaches the panel
 * through the static Instance once Awake or Initialize has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed class InfoPanelController : MonoBehaviour
{

    #region Static Properties

    private static InfoPanelController _instance;

    /// <summary>
    /// Throws until Awake or Initialize has stored the instance, so callers must not read it before
    /// the panel object has woken.
    /// </summary>
    public static InfoPanelController Instance
    {
        get
        {
            if (_instance == null)
            {
                throw new Exception("InfoPanelController:Instance is not initialized");
            }

            return _instance;
        }
    }

    /// <summary>
    /// Title, Level and Description read and write the cached labels directly, so they work only
    /// after Initialize has found those labels.
    /// </summary>
    public string Title
    {
        get
        {
            return _titleLabel.text;
        }

        set
        {
            _titleLabel.text = value;
        }
    }

    public string Level
    {
        get
        {
            return _levelLabel.text;
        }

        set
        {
            _levelLabel.text = value;
        }
    }

    public string Description
    {
        get
        {
            return _descriptionLabel.text;
        }

        set
        {
            _descriptionLabel.text = value;
        }
    }

    #endregion

    #region Fields

    /// <summary>
    /// Names shown in each row slot; index i here matches _parameters[i], and null marks a free
    /// slot that AddParameter may fill.
    /// </summary>
    private string[] _paramNames = new string[7];
    /// <summary>
    /// Row objects indexed by the digit in their scene name; a slot stays null if no child carries
    /// that digit.
    /// </summary>
    private GameObject[] _parameters = new GameObject[7];
    /// <summary>
    /// Preview roots keyed by the text after "preview_", for example "preview_GoldMine" is stored
    /// under "GoldMine".
    /// </summary>
    private Dictionary<string, GameObject> _previewRoots = new Dictionary<string, GameObject>();
    /// <summary>
    /// Maps a name suffix to a slot index by position, so "4" gives index 4; a suffix not in this
    /// list gets no slot.
    /// </summary>
    private static string[] _convertion = new string[7] { "0","1","2","3","4","5","6" };

    public GameObject TitleObject;
    public GameObject LevelObject;
    public GameObject DescriptionObject;
    public UIButtonController CloseButton;
    private UILabel _titleLabel;
    private UILabel _levelLabel;
    private UILabel _descriptionLabel;

    private bool _isInitialized = false;


    #endregion

    #region Methods

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // The instance is stored before Initialize runs, so Instance already works if Initialize
        // throws on a missing reference.
        _instance = this;
        Initialize();
    }

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    public void Initialize()
    {
        // Returns early on a repeat call, which also keeps the close handler below from being
        // subscribed twice.
        if (_isInitialized)
        {
            return;
        }

        // Each check both tests the reference and caches the UILabel in the same expression, so a
        // missing object or a missing label gives the same error.
        if (TitleObject == null || (_titleLabel = TitleObject.GetComponent<UILabel>()) == null)
        {
            throw new Exception("InfoPanelController.Initialize(): cant find TitleObject");
        }

        if (LevelObject == null || (_levelLabel = LevelObject.GetComponent<UILabel>()) == null)
        {
            throw new Exception("InfoPanelController.Initialize(): cant find LevelObject");
        }

        if (DescriptionObject == null || (_descriptionLabel = DescriptionObject.GetComponent<UILabel>()) == null)
        {
            throw new Exception("InfoPanelController.Initialize(): cant find DescriptionObject");
        }

        if (CloseButton == null)
        {
            throw new Exception("InfoPanelController.Initialize(): cant find CloseButton");
        }

        // A child named "Background" must exist; every row and preview object is looked up among
        // its direct children only.
        var _background = transform.FindChild("Background");
        for (int i = 0; i < _background.transform.childCount; i++)
        {
            var child = _background.transform.GetChild(i);
            // For "parameter_3" the split gives ["parameter", "3"], which passes both tests and
            // fills slot 3; "parameter_3_b" splits into three parts and is skipped.
            string[] parse = child.name.Split('_');
            if (parse[0].Contains("parameter") && parse.Length == 2)
            {
                int index = Array.FindIndex(_convertion, conv => conv == parse[1]);
                if (index != -1)
                {
                    _parameters[index] = child.gameObject;
                    _parameters[index].SetActive(false);
                }
            }
            if (parse[0] == "preview")
            {
                // Substring(8) drops the eight characters of "preview_"; two children with the
                // same key make Dictionary.Add throw.
                _previewRoots.Add(child.name.Substring(8, child.name.Length - 8), child.gameObject);
                child.gameObject.SetActive(false);
            }
        }
        // The panel starts hidden and is only shown again by Show, usually at the end of a Set_
        // method.
        gameObject.SetActive(false);
        _instance = this;
        CloseButton.Click += NotifyPanelClose;
        _isInitialized = true;
    }

    /// <summary>
    /// Reads or writes the "count" label of the row whose name equals key; an unknown key reads as
    /// null and a write to it is ignored, so AddParameter must come first.
    /// </summary>
    public string this[string key]
    {
        get
        {
            int index = Array.FindIndex(_paramNames, nameInspecting => nameInspecting == key);
            return index != -1
                ? _parameters[index].transform.FindChild("count").GetComponent<UILabel>().text
                : null;
        }

        set
        {
            int index = Array.FindIndex(_paramNames, nameInspecting => nameInspecting == key);
            if (index != -1)
            {
                _parameters[index].transform.FindChild("count").GetComponent<UILabel>().text = value;
            }
        }
    }

    /// <summary>
    /// Adds the parameter.
    /// </summary>
    /// <returns><c>true</c>, if parameter was added, <c>false</c> otherwise.</returns>
    /// <param name="paramName">Parameter name.</param>
    public bool AddParameter(string paramName)
    {
        // Refuses a null or empty name, a name already present, and any call when all seven slots
        // are taken.
        if (string.IsNullOrEmpty(paramName)
            || Array.FindIndex(_paramNames, nameInspecting => nameInspecting == paramName) != -1
            || Array.FindIndex(_paramNames, s => s == null) == -1)
        {
            return false;
        }

        // Fills the lowest free slot, so after RemoveAllParameters rows appear in the order they
        // are added.
        int index = Array.FindIndex(_paramNames, nameInspecting => nameInspecting == null);
        _paramNames[index] = paramName;
        // Only the "text" label is written here; the "count" value is set later through the
        // indexer.
        _parameters[index].transform.FindChild("text").GetComponent<UILabel>().text = paramName;
        _parameters[index].SetActive(true);
        return true;
    }

    /// <summary>
    /// Removes the parameter.
    /// </summary>
    /// <param name="paramName">Parameter name.</param>
    public void RemoveParameter(string paramName)
    {
        // A name that is not present does nothing; otherwise the slot becomes free and its row is
        // hidden, leaving any later rows in place.
        int index = Array.FindIndex(_paramNames, nameInspecting => nameInspecting == paramName);
        if (index == -1)
        {
            return;
        }
        _paramNames[index] = null;
        _parameters[index].transform.FindChild("text").GetComponent<UILabel>().text = paramName;
        _parameters[index].SetActive(false);
    }

    /// <summary>
    /// Checks whether the parameter is present.
    /// </summary>
    /// <returns><c>true</c>, if the parameter is present, <c>false</c> otherwise.</returns>
    /// <param name="paramName">Parameter name.</param>
    public bool ContainsParameter(string paramName)
    {
        return Array.FindIndex(_paramNames, nameInspecting => nameInspecting == paramName) != -1;
    }

    /// <summary>
    /// Yields all seven slot names in slot order, free slots included as null, so callers must skip
    /// nulls themselves.
    /// </summary>
    public IEnumerator Parameters()
    {
        int ctr = 0;
        while(ctr < _paramNames.Length)
        {
            yield return _paramNames[ctr];
            ctr++;
        }
    }

    /// <summary>
    /// Packs the names toward the start: for each free slot i, the first later filled slot j moves
    /// into it, and once slot i is filled the inner loop skips every remaining j.
    /// </summary>
    public void DefragmentParameters()
    {
        for (int i = 0; i < _paramNames.Length; i++)
        {
            for (int j = i; j < _paramNames.Length; j++)
            {
                // Example: [A, null, B, null, C] becomes [A, B, null, null, C] at i = 1, then [A,
                // B, C, null, null] at i = 2.
                if (_paramNames[i] != null || _paramNames[j] == null)
                    continue;
                _paramNames[i] = _paramNames[j];
                _paramNames[j] = null;
                // Only the "text" label and the active state move with a name; each slot's "count"
                // label keeps its old value, so values should be written after packing.
                _parameters[i].transform.FindChild("text").GetComponent<UILabel>().text = _paramNames[i];
                _parameters[j].transform.FindChild("text").GetComponent<UILabel>().text = _paramNames[j];
                _parameters[j].SetActive(false);
                _parameters[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Frees every slot and hides every row; each Set_ method calls this first so that its
    /// AddParameter calls start from slot 0.
    /// </summary>
    public void RemoveAllParameters()
    {
        for (int i = 0; i < _paramNames.Length; i++)
        {
            _paramNames[i] = null;
            _parameters[i].transform.FindChild("text").GetComponent<UILabel>().text = string.Empty;
            _parameters[i].SetActive(false);
        }
    }

    public bool SetPreview(string previewName, int level)
    {
        // Every preview root and each of its direct children is hidden first, so at most one
        // preview image is visible after the call.
        System.Array.ForEach(_previewRoots.Values.ToArray(), go =>
                             {
                                 foreach (Transform child in go.transform)
                                 {
                                     child.gameObject.SetActive(false);
                                 }
                                 go.SetActive(false);
                             });
        if (_previewRoots.ContainsKey(previewName))
        {
            var gameObject = _previewRoots[previewName].transform;
            for (int i = 0; i < gameObject.childCount; i++)
            {
                // Picks the first child whose name contains the level digits; level 1 would also
                // match a child named with 10 if that child came earlier in order.
                if (gameObject.GetChild(i).name.Contains(level.ToString()))
                {
                    gameObject.GetChild(i).gameObject.SetActive(true);
                    // The root is shown only together with a matching child, so a false return
                    // leaves every preview hidden.
                    gameObject.gameObject.SetActive(true);
                    return true;
                }
            }
        }
        return false;
    }

    #region Set Info Methods
    /// <summary>
    /// Each Set_ method hides the panel, clears rows, writes title and level, selects a preview,
    /// adds each row before writing its value and shows the panel last; the level argument affects
    /// only the Level text.
    /// </summary>
    public void Set_TownHall(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Главный зал";
        Level = "Level " + level.ToString();
        // The preview key must equal the text after "preview_" in the scene name; the return value
        // is not checked, so an unknown key just leaves no preview visible.
        SetPreview("Main", 1);
        AddParameter("Gold holds max");
        this["Gold holds max"] = "14 000";
        AddParameter("Elixir holds max");
        this["Elixir holds max"] = "14 000";
        Description = "Улучшайте зал, чтобы хранить больше ресурсов и получить доступ к новым ловушкам, зданиям и чемпионам. Эта комната — лакомая цель для нападающих и самая важная часть Вашего замка. Защищайте ее любой ценой!";
        Show();
    }

    public void Set_GoldMine(int level)
    {
        // Same order as Set_TownHall, with two rows filling slots 0 and 1.
        Hide();
        RemoveAllParameters();
        Title = "Золотая шахта";
        Level = "Level " + level.ToString();
		SetPreview("GoldMine", 1);
        AddParameter("Gold holds max");
        this["Gold holds max"] = "14 000";
        AddParameter("Gold per second");
        this["Gold per second"] = "14 000";
        Description = "Шахта добывает золото и выбрасывает его в ближайший коридор, откуда его легко украсть. Не забывайте переносить его в хранилище! Повышайте уровень шахты, чтобы увеличить скорость добычи золота.";
        Show();
    }

    public void Set_ElixirBrewery(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Элексироварня";
        Level = "Level " + level.ToString();
		SetPreview("ElixirBrewery", 1);
        AddParameter("Elixir holds max");
        this["Elixir holds max"] = "14 000";
        AddParameter("Elixir per second");
        this["Elixir per second"] = "14 000";
        Description = "Эликсироварня добывает эликиср и выбрасывает его в ближайший коридор, откуда его легко украсть. Не забывайте переносить его в хранилище! Повышайте уровень эликсироварни, чтобы увеличить скорость добычи эликсира.";
        Show();
    }

    public void Set_GoldStorage(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Хранилище золота";
        Level = "Level " + level.ToString();
        SetPreview("GoldStorage", 1);
        AddParameter("Gold holds max");
        this["Gold holds max"] = "14 000";
        Description = "Каждый разбойник мечтает побывать в этом здании! Улучшайте хранилище, чтобы увеличивать его вместимость, и не забывайте об охране!";
        Show();
    }

    public void Set_ElixirStorage(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Хранилище эликисра";
        Level = "Level " + level.ToString();
        SetPreview("ElixirStorage", 1);
        AddParameter("Elixir holds max");
        this["Elixir holds max"] = "14 000";
        Description = "Чем выше уровень хранилища, тем больше эликсира доступно вам... и нападающим игрокам! Прячьте эти здания хорошенько!";
        Show();
    }

    /// <summary>
    /// No rows are added here, so after RemoveAllParameters every row stays hidden.
    /// </summary>
    public void Set_Tavern(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Таверна";
        Level = "Level " + level.ToString();
        SetPreview("Tavern", 1);
        Description = "Налейте разбойнику пинту эликсира, чтобы подготовить его к рейду. Улучшайте таверну, чтобы открывать новых разбойников.";
        Show();
    }

    public void Set_Forge(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Кузница";
        Level = "Level " + level.ToString();
        SetPreview("Blacksmith", 1);
        Description = "На небесах редкий человек зарабатывает честным трудом — потому кузнецы в дефиците. Но свою зарплату они отрабатывают сполна: куют новые доспехи для чемпионов и усиливают ваши заклинания.";
        Show();
    }

    public void Set_MageHouse(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Хижина мага";
        Level = "Level " + level.ToString();
        SetPreview("MageHouse", 1);
        Description = "Маг - старик жадный, но честный: самые темные секреты магии он готов открыть для вас в обмен на эликсир. А вот куда он его тратит — лучше не спрашивать.";
        Show();
    }

    /// <summary>
    /// The three tile methods differ only in title, preview key and description; each fills one
    /// "Protection rating" row.
    /// </summary>
    public void Set_TileStraight(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Тайл коридора";
        Level = "Level " + level.ToString();
        SetPreview("TileStraight", 1);
        AddParameter("Protection rating");
        this["Protection rating"] = "14 000";
        Description = "Стройте смертельно опасные лабиринты и соединяйте свои строения с помощью коридоров. И не забывайте об улучшениях: чем выше уровень коридоров, тем опаснее все ваши ловушки.";
        Show();
    }

    public void Set_TileTurn(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Поворот";
        Level = "Level " + level.ToString();
        SetPreview("TileTurn", 1);
        AddParameter("Protection rating");
        this["Protection rating"] = "14 000";
        Description = "Правду говорят: в хорошем замке на повороты скупиться нельзя.";
        Show();
    }

    public void Set_TileFork(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Развилка";
        Level = "Level " + level.ToString();
        SetPreview("TileFork", 1);
        AddParameter("Protection rating");
        this["Protection rating"] = "14 000";
        Description = "Лучший способ запутать соперников!";
        Show();
    }

    public void Set_TrapCoals(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Угли";
        Level = "Level " + level.ToString();
        SetPreview("TrapCoals", 1);
        AddParameter("Damage per second");
        this["Damage per second"] = "3";
        Description = "Смотрите под ноги! Раскаленные угли можно потушить, но поджарить чемпиона они точно успеют.";
        Show();
    }

    public void Set_TrapFlamethrower(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Огнемет";
        Level = "Level " + level.ToString();
        // This key has to match the scene child's name letter for letter, so it is not derived
        // from the method name.
        SetPreview("TrapFlametower", 1);
        AddParameter("Damage");
        this["Damage"] = "10";
        AddParameter("Damage per second");
        this["Damage per second"] = "3";
        Description = "Барбекю из вражеских чемпионов — что может быть лучше? Впрочем, сбить настырный огонь легко: достаточно просто подкатиться.";
        Show();
    }

    public void Set_TrapHiddenSpikes(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Скрытые шипы";
        Level = "Level " + level.ToString();
        SetPreview("TrapHiddenspikes", 1);
        AddParameter("Damage");
        this["Damage"] = "10";
        Description = "Никто их не видит, но все боятся: скрытые шипы спрятаны в земле и ждут своего часа.";
        Show();
    }

    public void Set_TrapDiskthrower(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Дискомет";
        Level = "Level " + level.ToString();
        SetPreview("TrapDiscthrower", 1);
        AddParameter("Damage");
        this["Damage"] = "10";
        Description = "Лишиться головы во время нападений стало еще проще! Смертельные диски — полбеды; неловкий чемпион может убиться и о само устройство.";
        Show();
    }

    /// <summary>
    /// Two rows are added, "Damage" in slot 0 and "Reload cost" in slot 1, in the order of the
    /// calls.
    /// </summary>
    public void Set_TrapFloorMines(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Напольные мины";
        Level = "Level " + level.ToString();
        SetPreview("TrapFloormines", 1);
        AddParameter("Damage");
        this["Damage"] = "10";
        AddParameter("Reload cost");
        this["Reload cost"] = "20";
        Description = "Мины — самые дружелюбные ловушки в замке. До тех пор, правда, пока вы не зацепите растяжку... И не забывайте их перезаряжать — взрываются мины лишь однажды.";
        Show();
    }

    public void Set_TrapElectroshockers(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Электрошокер";
        Level = "Level " + level.ToString();
        SetPreview("TrapShocker", 1);
        AddParameter("Damage");
        this["Damage"] = "10";
        AddParameter("Stun time");
        this["Stun time"] = "3";
        Description = "Последние новинки волшебной инженерии теперь и у вас дома! С помощью электрошокеров вы сможете обездвижить противника, а после — вальяжно расстрелять его издалека. Прелестно!";
        Show();
    }

    public void Set_TrapHiddenArrows(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Скрытые стрелы";
        Level = "Level " + level.ToString();
        SetPreview("TrapHiddenarrows", 1);
        AddParameter("Damage");
        this["Damage"] = "10";
        Description = "Теперь у ваших стен есть не только уши, но и стрелы! Учуяв противника, они выстреливают и прячутся обратно до следующего раза.";
        Show();
    }

    /// <summary>
    /// Like Set_Tavern, this shows only text and a preview, with all rows hidden.
    /// </summary>
    public void Set_TrapBallista(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Баллиста";
        Level = "Level " + level.ToString();
        SetPreview("TrapBallista", 1);
        Description = "Тяжелые стрелы летят невысоко, но ранят больно. Да и о саму баллисту вполне можно расшибиться.";
        Show();
    }

    /// <summary>
    /// Adds the rows first, because the indexer ignores names that AddParameter has not yet put in
    /// a slot.
    /// </summary>
    public void Set_TrapTreadmill(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Беговая дорожка";
        Level = "Level " + level.ToString();
        SetPreview("TrapThreadmill", 1);
        AddParameter("Damage per second");
        this["Damage per second"] = "10";
        AddParameter("Acceleration");
        this["Acceleration"] = "20";
        Description = "Беговая дорожка работает в двух направлениях: с одной стороны — ускоряет чемпионов до потери управления, с другой — замедляет даже самого шустрого из них. Какой стороной поставите, такой эффект и будет, но в любом случае — болезненный!";
        Show();
    }

    /// <summary>
    /// Same row layout as Set_TrapFloorMines, so the two panels differ only in text and preview.
    /// </summary>
    public void Set_TrapWallMines(int level)
    {
        Hide();
        RemoveAllParameters();
        Title = "Настенные мины";
        Level = "Level " + level.ToString();
        SetPreview("TrapWallmines", 1);
        AddParameter("Damage");
        this["Damage"] = "10";
        AddParameter("Reload cost");
        this["Reload cost"] = "20";
        Description = "Классическая смертельная конструкция. Как и напольный аналог, их тоже нужно перезаряжать после каждого срабатывания.";
        Show();
    }
    #endregion

    /// <summary>
    /// Show this instance.
    /// </summary>
    public void Show()
    {
        // Turning the object on makes the panel and its children visible again after Initialize or
        // Hide turned it off.
        base.gameObject.SetActive(true);
    }

    /// <summary>
    /// Notifies the panel close.
    /// </summary>
    /// <param name="controller">Controller.</param>
    public void NotifyPanelClose(UIButtonController controller)
    {
        // Subscribed to CloseButton.Click once in Initialize; the clicked button is not used, and
        // the panel just hides.
        Hide();
    }

    /// <summary>
    /// Hide this instance.
    /// </summary>
    public void Hide()
    {
        // Only deactivates the object; rows, labels and preview stay as they were until the next
        // Set_ call changes them.
        base.gameObject.SetActive(false);
    }
    #endregion
}
