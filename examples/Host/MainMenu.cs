// The host's MainMenu scene and hero preview prefabs: the objects that UiMainMenu and the menu
// panels' scripts use, wired as their fields say.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// The order matters: Levels registers "Player/" paths from this list, and here models 0, 1 and
    /// 2 go to pjConejo, pjOso and pjGatita.
    /// </summary>
    static readonly string[] heroes = { "POMY", "JOU", "GALA" };

    static void MainMenu()
    {
        // The preview prefabs are registered each time the MainMenu scene is built.
        foreach (var hero in heroes)
            Resources.Register("PlayerMenus/" + hero, () =>
            {
                // Each preview has an Animator and a Hand child at 0.5, 1, 0.
                var g = Obj(hero, tag: "PlayerMenu");
                Add<Animator>(g);
                var hand = Obj("Hand", g, 0.5f, 1, 0);
                Add<UiPlayerWeapon>(g, w => w.hand = hand.transform);
                return g;
            });

        Obj("Transition", tag: "Transition");
        var music = Obj("Music");
        Add<AudioSource>(music);
        Add<UiMusic>(music);
        Add<UiAudioFx>(Obj("AudioFx"));
        Add<AdmobIniBanner>(Obj("Ads"));
        // The same store is handed to the robot shop and to the price and description labels.
        var store = Add<Purchaser>(Obj("Store"));

        var menuObj = Obj("Menu");
        // Panels are indexed by position, for example 1 is Heroes, 4 is Levels and 7 is Exit, and
        // each gets a CanvasGroup.
        var panels = new[] { "Language", "Heroes", "Home", "Armory", "Levels", "Options", "Credits", "Exit" }
            .Select(n => { var p = Obj(n, menuObj); Add<CanvasGroup>(p); return p; }).ToArray();
        var menu = Add<UiMainMenu>(menuObj, m =>
        {
            m.menu = panels;
            m.posHome = Obj("HomeSpot", menuObj, 0, 0, 5).transform;
            m.posStats = Obj("StatsSpot", menuObj, 3, 0, 5).transform;
        });

        // 1: heroes; each model is a button that picks that hero and closes the panel.
        var selection = Add<UiPjSelection>(panels[1]);
        // Clicking a model calls PlayerSelect with its own captured name, then deactivates the
        // selection.
        var models = heroes.Select(h => ButtonObj(h, panels[1], () => { menu.PlayerSelect(h); selection.Deactivate(); }).gameObject).ToArray();
        selection.pjConejo = models[0];
        selection.pjOso = models[1];
        selection.pjGatita = models[2];

        // 2: home, with the hero's name and the robot shop.
        menu.pjNameHome = Label("HeroName", panels[2]);
        var robotsObj = Obj("Robots", panels[2]);
        var robots = Add<UiRobots>(robotsObj, r =>
        {
            r.shoop = store;
            r.robotP = Obj("RobotSpot", robotsObj, 0, 0, 3).transform;
            r.robotT = new[] { Obj("VegaRobot", robotsObj).transform, Obj("EpsilonRobot", robotsObj).transform };
            r.robotText = Label("RobotName", robotsObj);
            r.descriptionText = Label("RobotDescription", robotsObj);
            r.price = Label("RobotPrice", robotsObj);
        });
        // Built after Add because the buttons need robots for their method groups.
        robots.button = new[]
        {
            ButtonObj("SelectRobot", robotsObj, robots.SelecRobot).gameObject,
            ButtonObj("ActiveRobot", robotsObj).gameObject,
            ButtonObj("BuyRobot", robotsObj, robots.BuyRobot).gameObject,
        };
        // Both labels use store item 6.
        Add<GetPrice>(Label("VegaPrice", robotsObj).gameObject, g => { g.shoop = store; g.item = 6; });
        Add<GetDescription>(Label("VegaInfo", robotsObj).gameObject, g => { g.shoop = store; g.item = 6; });
        // Close and open only toggle the Robots object.
        ButtonObj("CloseRobots", robotsObj, () => robotsObj.SetActive(false));
        ButtonObj("RobotsButton", panels[2], () => robotsObj.SetActive(true));

        // 3: armory; the plus marker opens the stats.
        var statsObj = Obj("Stats", panels[3]);
        Add<UiStats>(statsObj, s =>
        {
            s.pjPoints = Label("Points", statsObj);
            s.pjHealth = Label("Health", statsObj);
            s.pjArmor = Label("Armor", statsObj);
            s.pjDamage = Label("Damage", statsObj);
            s.pjSpeed = Label("Speed", statsObj);
        });
        Add<UiMenuStats>(panels[3], s =>
        {
            s.menu = menu;
            s.pjLvl = Label("Level", panels[3]);
            // Plus shows the Stats object.
            s.plus = ButtonObj("Plus", panels[3], () => statsObj.SetActive(true)).gameObject;
        });

        // 4: level select: four zones of five slots, each zone with the star display of its levels.
        Add<UiLevel>(panels[4], l =>
        {
            l.menu = menu;
            // There are four zone images and five shared slots, each slot with three star images.
            l.backImage = Enumerable.Range(0, 4).Select(z => Picture("Zone" + z, panels[4])).ToArray();
            l.levelNum = Enumerable.Range(0, 5).Select(a => Label("LevelNum" + a, panels[4])).ToArray();
            l.lockImage = Enumerable.Range(0, 5).Select(a => Picture("Lock" + a, panels[4])).ToArray();
            l.starsArray = Enumerable.Range(0, 5).Select(a => new UiLevel.Stars
            {
                starsImage = Enumerable.Range(0, 3).Select(k => Picture("Slot" + a + "Star" + k, panels[4]).GetComponent<Image>()).ToArray()
            }).ToArray();
            // Each lambda runs inside Add at once, so it reads n's current value. n/5 puts levels
            // 0 to 4 under Zone0 and 15 to 19 under Zone3.
            for (int n = 0; n < 20; n++)
            {
                var s = Obj("LevelStars" + n, l.backImage[n / 5]);
                Add<UiLevelStars>(s, u =>
                {
                    u.level = n;
                    u.onObj = Picture("On" + n, s);
                    u.offObj = Picture("Off" + n, s);
                    u.stars = Enumerable.Range(0, 3).Select(k => Picture("Star" + n + "_" + k, s)).ToArray();
                });
            }
        });

        // 5: options, with the sliders and the toggle wired to their handlers.
        Add<UiOptions>(panels[5], o =>
        {
            // The cam slider runs from 0.5 to 1.5.
            o.music = SliderObj("MusicSlider", panels[5], o.MusicLevel);
            o.fx = SliderObj("FxSlider", panels[5], o.FxLevel);
            o.cam = SliderObj("CamSlider", panels[5], o.CamLevel, 0.5f, 1.5f);
            o.aim = Add<Toggle>(Obj("AimToggle", panels[5]));
            // The listener ignores the new value and calls AimingTogle.
            o.aim.onValueChanged.AddListener(v => o.AimingTogle());
        });

        Add<UiMenuChangeMusic>(panels[6]);

        // The Exit panel gets two pictures and two store link strings.
        Add<UiMenuExit>(panels[7], e =>
        {
            e.game0 = Picture("Game0", panels[7]);
            e.game1 = Picture("Game1", panels[7]);
            e.web0 = "market://details?id=other.game.zero";
            e.web1 = "market://details?id=other.game.one";
        });
    }
}
