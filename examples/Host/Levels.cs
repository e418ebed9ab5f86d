// The host's level scene (loaded as Nivel0 … Nivel19, one layout), the GameOver scene, and the
// prefabs that the level scripts load by path. Layers: 0 props and ground, 8 hero, 9 hero's shots
// and pets, 10 aliens, 12 aliens' shots, 13 zones, traps and the hero's Oclusion, 22 pickups.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Layer numbers passed to Obj below. RegisterLevels turns off contacts between chosen pairs of
    /// them, so a prefab's layer decides what it can touch.
    /// </summary>
    const int Hero = 8, Shots = 9, Aliens = 10, AlienShots = 12, Zones = 13, Pickups = 22;

    /// <summary>
    /// Each name becomes the prefab path "PlayerWeapons/&lt;name&gt;" and picks a case in Weapon's
    /// switch. A name with no matching case still builds, but only as a bare object with its two
    /// points and no weapon script.
    /// </summary>
    static readonly string[] weapons = { "Gun", "Pistol", "LaserRifle", "ShotGun", "GrenadeLauncher", "RifleBeam", "GunMachine", "Flamethrower", "RoketLauncher", "BeamCannon", "Tesla" };

    /// <summary>
    /// Called from Start after MainMenu and Exit are registered and before MainMenu loads. The
    /// prefab builders are passed as lambdas, so their objects are built when the registry calls
    /// them, not here.
    /// </summary>
    static void RegisterLevels()
    {
        // All twenty level names share the one Level builder, so Nivel0 through Nivel19 get the
        // same layout.
        for (int n = 0; n < 20; n++) SceneManager.Register("Nivel" + n, Level);
        // GameOver holds only a root Menu button whose handler loads MainMenu.
        SceneManager.Register("GameOver", () => ButtonObj("Menu", null, () => SceneManager.LoadScene("MainMenu")));

        // Each pair stops contacts between those two layers. A pair like (Shots, Shots) stops a
        // layer hitting itself. Hero against AlienShots and Shots against Aliens are not listed,
        // so those contacts still happen.
        foreach (var (a, b) in new[] { (Hero, Shots), (Shots, Shots), (Shots, Zones), (Shots, Pickups), (Shots, AlienShots),
                     (AlienShots, Aliens), (AlienShots, AlienShots), (AlienShots, Zones), (AlienShots, Pickups) })
            Physics.IgnoreLayerCollision(a, b);

        // The foreach variable is fresh on each pass, so each lambda keeps its own hero name, for
        // example "Player/JOU" builds JOU.
        foreach (var hero in heroes) Resources.Register("Player/" + hero, () => HeroPrefab(hero));
        // Same capture rule as the heroes: each path builds its own weapon name.
        foreach (var w in weapons) Resources.Register("PlayerWeapons/" + w, () => Weapon(w));

        // Shots and effects.
        Resources.Register("PlayerAmmo/Bala", () => Shot<Bullet>("Bala"));
        Resources.Register("PlayerAmmo/BalaMachine", () => Shot<Bullet>("BalaMachine"));
        // Each Shot<T> is a trigger box 0.4 by 0.4 by 2 on the Shots layer, with script T and no
        // tag.
        Resources.Register("PlayerAmmo/LaserPistol", () => Shot<LaserRed>("LaserPistol"));
        Resources.Register("PlayerAmmo/Laser", () => Shot<LaserPurple>("Laser"));
        Resources.Register("PlayerAmmo/ProyectilShot", () => Shot<Shot>("ProyectilShot"));
        Resources.Register("PlayerAmmo/BeamPulse", () => Shot<BeamPulse>("BeamPulse"));
        Resources.Register("PlayerAmmo/ProyectilLlama", () => Shot<Llama>("ProyectilLlama"));
        Resources.Register("PlayerAmmo/Grenade", () =>
        {
            // The grenade adds a Rigidbody to the usual shot; the rocket below does not.
            var g = Shot<Grenade>("Grenade");
            Add<Rigidbody>(g);
            var grenade = g.GetComponent<Grenade>();
            (grenade.thisR, grenade.dim, grenade.x) = (Add<Renderer>(Obj("Sprite", g)), new Vector2(4, 4), 4);
            return g;
        });
        Resources.Register("PlayerAmmo/Roket", () =>
        {
            // Built like the grenade, but without a Rigidbody.
            var g = Shot<Roket>("Roket");
            var roket = g.GetComponent<Roket>();
            (roket.thisR, roket.dim, roket.x) = (Add<Renderer>(Obj("Sprite", g)), new Vector2(4, 4), 4);
            return g;
        });
        // Blast gives a trigger 6 by 4 by 6 here and 8 by 4 by 8 for the large one, both on the
        // Shots layer.
        Resources.Register("PlayerAmmo/Explosion", () => Blast("Explosion", 6));
        Resources.Register("PlayerAmmo/ExplosionLarge", () => Blast("ExplosionLarge", 8));
        // Uses Shot's default layer, so the pet's shot is on Shots like the hero's.
        Resources.Register("Pet/LaserVega", () => Shot<LaserVega>("LaserVega"));
        // Each lambda captures its own casing name.
        foreach (var name in new[] { "Casquillo", "CasquilloGranade", "CasquilloMediano" })
            Resources.Register("PlayerAmmo/" + name, () =>
            {
                // Casings start inactive, with a Rigidbody and a DeactivateTime.
                var g = Obj(name, active: false);
                Add<Rigidbody>(g);
                Add<DeactivateTime>(g);
                return g;
            });
        // The object is named from the text after the first slash. For example,
        // "AliensAmmo/AlienSparksCyan" gives "AlienSparksCyan". Each gets a ParticleSystem and
        // EmitOnEnable.
        foreach (var path in new[] { "PlayerAmmo/SparksYellow", "PlayerAmmo/SparksRed", "PlayerAmmo/SparksPurple", "PlayerAmmo/Blood",
                     "PlayerAmmo/BloodAlien", "PlayerAmmo/BeamExplosion", "AliensAmmo/AlienSparksCyan", "AliensAmmo/AlienSparksCyanXL",
                     "AliensAmmo/EggBroken", "Pet/FlashVega" })
            Resources.Register(path, () => Effect(path.Substring(path.IndexOf('/') + 1)));

        // Aliens and their shots.
        Resources.Register("Aliens/Alien1_0", () => Alien<AiAlien8>("Alien1_0"));
        // The type argument picks the AI script, and Alien wires extra children per type.
        Resources.Register("Aliens/Alien2_0", () => Alien<AiAlien6>("Alien2_0"));
        Resources.Register("Aliens/Marciano4_0", () => Alien<AiEgg>("Marciano4_0"));
        Resources.Register("Aliens/Marciano5_0", () => Alien<AiAlien10>("Marciano5_0"));
        // The only alien built with health 5 instead of Alien's default 10.
        Resources.Register("Aliens/marciano6", () => Alien<AiAlien10>("marciano6", 5));
        Resources.Register("AliensAmmo/BabasProyectil", () =>
        {
            // Alien spit: tagged AlienFire on the AlienShots layer, with a Rigidbody and a 0.4
            // cube trigger.
            var g = Obj("BabasProyectil", tag: "AlienFire", layer: AlienShots);
            Add<Rigidbody>(g);
            Box(g, 0.4f, 0.4f, 0.4f);
            Add<BabasAlien>(g);
            return g;
        });
        Resources.Register("AliensAmmo/BabasCharco", () =>
        {
            // The puddle starts inactive on the Zones layer, with a 2 by 1 by 2 trigger.
            var g = Obj("BabasCharco", layer: Zones, active: false);
            Box(g, 2, 1, 2);
            Add<BabasCharco>(g);
            return g;
        });
        // Because the layer is AlienShots, Shot also tags these AlienFire.
        Resources.Register("AliensAmmo/LaserAlien", () => Shot<LaserAlien>("LaserAlien", AlienShots));
        Resources.Register("AliensAmmo/LaserAlienXL", () => Shot<LaserAlienXL>("LaserAlienXL", AlienShots));
        // A bare Portal on layer 0, with no collider.
        Resources.Register("AliensAmmo/Portal", () => Add<Portal>(Obj("Portal")).gameObject);

        // Pickups from the pool.
        Resources.Register("Drops/Coins0_0", () => Coin("Coins0_0", true));
        // The pool's pickups share the 1.5 by 2 by 1.5 trigger used by coins and the course's
        // OneUp.
        Resources.Register("Drops/Cristal", () =>
        {
            var g = Obj("Cristal", layer: Pickups);
            Box(g, 1.5f, 2, 1.5f);
            // The Gem child sits at y 1 and is set before Add fills any empty asset fields.
            Add<DropCristal>(g, d => d.Cristal = Obj("Gem", g, 0, 1, 0).transform);
            return g;
        });
        Resources.Register("Drops/PowerUp", () =>
        {
            var g = Obj("PowerUp", layer: Pickups);
            Box(g, 1.5f, 2, 1.5f);
            // DropsPowerUp's plane is a Renderer on a child named Plane.
            Add<DropsPowerUp>(g, d => d.plane = Add<Renderer>(Obj("Plane", g)));
            return g;
        });

        // Pets.
        Resources.Register("Pet/VegaRobot", () =>
        {
            // The pet sits on the Shots layer, so it inherits that layer's ignored pairs: hero,
            // shots, zones, pickups and alien shots. Its trigger is 30 by 4 by 30.
            var g = Obj("VegaRobot", tag: "Pet", layer: Shots);
            Add<NavMeshAgent>(g);
            Box(g, 30, 4, 30);
            Add<Vega>(g, v =>
            {
                v.head = Obj("Head", g, 0, 4, 0).transform;
                // The fire point is a child of Head, so it moves with the head.
                v.firePos = Obj("FirePos", v.head.gameObject, 0, 0, 1).transform;
                // The flash is parented to the robot itself, not to the head.
                v.fireflash = Flash(g);
            });
            return g;
        });
        Resources.Register("Pet/EpsilonRobot", () =>
        {
            // Epsilon gets a NavMeshAgent and its script, but no collider.
            var g = Obj("EpsilonRobot", tag: "Pet", layer: Shots);
            Add<NavMeshAgent>(g);
            Add<Epsilon>(g);
            return g;
        });
    }

    // ---------- prefabs ----------

    static GameObject HeroPrefab(string hero)
    {
        // The hero is tagged Jugador on the Hero layer.
        var g = Obj(hero, tag: "Jugador", layer: Hero);
        Add<Animator>(g);
        // This is the hero's only solid box. The centre at y 1 with height 2 makes it span 0 to 2.
        Box(g, 1, 2, 1, trigger: false, cy: 1);
        // The Oclusion child is on the Zones layer, which Shots ignores, so the hero's own shots
        // pass it.
        Box(Obj("Oclusion", g, tag: "Oclusion", layer: Zones), 1.2f, 2, 1.2f, cy: 1);
        // Holder for the weapons, offset to the hero's right and at hand height.
        var holder = Obj("Weapons", g, 0.4f, 1, 0.3f);
        Add<WeaponChange>(holder);
        // Shield and Armor stay on the Hero layer, so Hero's ignored pairs apply to them too.
        var shield = Obj("Shield", g, layer: Hero);
        Box(shield, 2, 2, 2, cy: 1);
        var armor = Obj("Armor", g, layer: Hero);
        Box(armor, 1, 2, 1, cy: 1);
        // OneUpEffect carries both DeactivateAwake and DeactivateTime.
        var oneUp = Obj("OneUpEffect", g);
        Add<DeactivateAwake>(oneUp);
        Add<DeactivateTime>(oneUp);
        // PlayerMovement is added first; its set action then builds these six objects and stores
        // them in this order. Reordering the list changes which object sits at each index of add.
        Add<PlayerMovement>(g, p => p.add = new[]
        {
            Add<DropArmor>(armor).gameObject,
            Particles<DropFire>(Obj("Fire", g)),
            Particles<DropHealth>(Obj("Health", g)),
            Add<DropShield>(shield, s => s.thisR = Add<Renderer>(Obj("Bubble", shield))).gameObject,
            Particles<DropSpeed>(Obj("Speed", g)),
            oneUp,
        });
        return g;
    }

    /// <summary>
    /// Puts a ParticleSystem and script T on the same object and returns the object.
    /// </summary>
    static GameObject Particles<T>(GameObject g) where T : MonoBehaviour, new()
    {
        Add<ParticleSystem>(g);
        return Add<T>(g).gameObject;
    }

    /// <summary>A weapon with its fire point, casing point and muzzle flash, as its script's fields ask.</summary>
    static GameObject Weapon(string name)
    {
        var g = Obj(name);
        // Both points are made for every weapon, even when its script takes no casing point.
        // PuntoDisparo is 1 unit ahead on z.
        Transform point = Obj("PuntoDisparo", g, 0, 0, 1).transform, casing = Obj("PuntoCasquillo", g, 0.2f, 0, 0.3f).transform;
        switch (name)
        {
            // Each case sets only the fields that weapon's script has; the rest are filled with
            // named assets by Add or left unset.
            case "Gun": Add<Gun>(g, w => { w.PuntoDisparo = point; w.PuntoCasquillo = casing; w.DestelloW = Flash(g); }); break;
            case "Pistol": Add<Pistol>(g, w => { w.PuntoDisparo = point; w.DestelloW = Flash(g); }); break;
            case "LaserRifle": Add<LaserRifle>(g, w => { w.PuntoDisparo = point; w.DestelloW = Flash(g); }); break;
            // The shotgun also gets a particle child.
            case "ShotGun": Add<ShotGun>(g, w => { w.PuntoDisparo = point; w.DestelloW = Flash(g); w.Particulas = Add<ParticleSystem>(Obj("Particles", g)); }); break;
            case "GrenadeLauncher": Add<GrenadeLauncher>(g, w => { w.PuntoDisparo = point; w.PuntoCasquillo = casing; w.DestelloW = Flash(g); }); break;
            case "RifleBeam": Add<BeamRifle>(g, w => { w.PuntoDisparo = point; w.DestelloW = Flash(g); }); break;
            // The machine gun also gets a Barrels transform in rotObj.
            case "GunMachine": Add<GunMachine>(g, w => { w.PuntoDisparo = point; w.PuntoCasquillo = casing; w.DestelloW = Flash(g); w.rotObj = Obj("Barrels", g).transform; }); break;
            // The flamethrower gets a halo and particles but no muzzle flash.
            case "Flamethrower": Add<Flamethrower>(g, w => { w.PuntoDisparo = point; w.haloObj = Obj("Halo", g); w.particulas = Add<ParticleSystem>(Obj("Particles", g)); }); break;
            case "RoketLauncher": Add<RoketLauncher>(g, w => { w.PuntoDisparo = point; w.DestelloW = Flash(g); }); break;
            case "BeamCannon":
                // The beam object sits on the Shots layer 1 unit ahead, with a LineRenderer, Beam
                // and an Impact child. BeamCanyon receives the whole beam object.
                var beam = Obj("BeamRay", g, 0, 0, 1, layer: Shots);
                Add<LineRenderer>(beam);
                Add<Beam>(beam, b => b.impact = Obj("Impact", beam).transform);
                Add<BeamCanyon>(g, w => w.beamRay = beam);
                break;
            case "Tesla":
                // The ray has its own Light and Halo line renderers and an Impact child.
                var ray = Obj("LightingRay", g, 0, 0, 1, layer: Shots);
                Add<Lighting>(ray, l => { l.impact = Obj("Impact", ray).transform; l.lightLR = Add<LineRenderer>(Obj("Light", ray)); l.haloLR = Add<LineRenderer>(Obj("Halo", ray)); });
                // DeactivateTime's nTime is 0.3 here, against 0.05 for a muzzle flash.
                Add<DeactivateTime>(ray, d => d.nTime = 0.3f);
                // The field name ightingRay is used as it stands.
                Add<Tesla>(g, w => w.ightingRay = ray);
                break;
        }
        return g;
    }

    /// <summary>A muzzle flash that goes out by itself.</summary>
    static GameObject Flash(GameObject parent)
    {
        // The flash starts inactive, 1 unit ahead of its parent.
        var f = Obj("Destello", parent, 0, 0, 1, active: false);
        Add<DeactivateTime>(f, d => d.nTime = 0.05f);
        return f;
    }

    static GameObject Shot<T>(string name, int layer = Shots) where T : MonoBehaviour, new()
    {
        // Only alien shots get the AlienFire tag; the hero's shots stay untagged.
        var g = Obj(name, layer: layer, tag: layer == AlienShots ? "AlienFire" : null);
        // The box is long along z, 2 units against 0.4 across.
        Box(g, 0.4f, 0.4f, 2);
        Add<T>(g);
        return g;
    }

    static GameObject Blast(string name, float size)
    {
        // Blasts sit on the Shots layer, so they pass shots, zones, pickups, alien shots and the
        // hero.
        var g = Obj(name, layer: Shots);
        Box(g, size, 4, size);
        Add<Explosion>(g);
        return g;
    }

    static GameObject Effect(string name)
    {
        // Effects stay on layer 0 and have no collider.
        var g = Obj(name);
        Add<ParticleSystem>(g);
        Add<EmitOnEnable>(g);
        return g;
    }

    /// <summary>An alien, inactive until its group, arena or pool wakes it.</summary>
    static GameObject Alien<T>(string name, float health = 10) where T : MonoBehaviour, new()
    {
        // The alien stays inactive until some other script activates it.
        var g = Obj(name, layer: Aliens, active: false);
        Add<Animator>(g);
        // A solid, non-trigger body, 2 high with its centre at y 1.
        Box(g, 1.5f, 2, 1.5f, trigger: false, cy: 1);
        Add<AlienHealt>(g, h =>
        {
            h.Health = health;
            h.floorR = Add<Renderer>(Obj("Floor", g));
            h.glowR = Add<Renderer>(Obj("Glow", g));
            // The egg flag is true only when T is AiEgg.
            h.egg = typeof(T) == typeof(AiEgg);
        });
        Add<T>(g);
        // After Add<T>, component checks pick the extra wiring per type. AiAlien10 gets none.
        if (g.GetComponent<AiAlien8>() is AiAlien8 spitter)
        {
            spitter.puntoDisparo = Obj("PuntoDisparo", g, 0, 1, 1).transform;
            spitter.egg = Obj("Egg", g);
        }
        if (g.GetComponent<AiAlien6>() is AiAlien6 beamer)
        {
            // Two beams sit at x 0.5 and -0.5, stored as the right and left flashes.
            beamer.flashDer = BeamOf(g, 0.5f);
            beamer.flashIzq = BeamOf(g, -0.5f);
        }
        if (g.GetComponent<AiEgg>() is AiEgg egg) egg.eggBreak = Obj("EggBreak", g);
        return g;
    }

    /// <summary>
    /// Builds a LineRenderer child with BeamAlien and an Impact point.
    /// </summary>
    static GameObject BeamOf(GameObject alien, float x)
    {
        var b = Obj("Beam", alien, x, 1, 1);
        Add<LineRenderer>(b);
        Add<BeamAlien>(b, a => a.impact = Obj("Impact", b).transform);
        return b;
    }

    /// <summary>
    /// dropped becomes DropCoin.destroy. Course coins pass false and the pool coin passes true.
    /// </summary>
    static GameObject Coin(string name, bool dropped, GameObject parent = null, float x = 0, float z = 0)
    {
        var g = Obj(name, parent, x, 0, z, layer: Pickups);
        Box(g, 1.5f, 2, 1.5f);
        // The visible coin is a child at y 1 carrying DropCoinDrop; its mesh and halo renderers
        // sit beneath it.
        var coin = Obj("Coin", g, 0, 1, 0);
        Add<DropCoinDrop>(coin);
        Add<DropCoin>(g, c =>
        {
            c.destroy = dropped;
            c.coinT = coin.transform;
            c.coinR = Add<Renderer>(Obj("CoinMesh", coin));
            c.haloR = Add<Renderer>(Obj("Halo", coin));
        });
        return g;
    }

    // ---------- the level ----------

    static void Level()
    {
        // Level builds the shared services, then the camera and spawn, then the canvas UI, and
        // finally the Course.
        Add<UiAudioFx>(Obj("AudioFx"));
        var music = Obj("Music");
        Add<AudioSource>(music);
        Add<UiMusic>(music);
        Add<AdmobIniBanner>(Obj("Ads"));
        Obj("Target", tag: "Target");
        var cam = Obj("Camera", tag: "MainCamera");
        // follow is kept so PlayerAOE can be given the same camera script later.
        var follow = Add<SmothFollow>(cam, s => s.scorePos = Obj("ScorePos", cam, -5, 2, 5).transform);
        Add<UiPool>(Obj("Pool"));
        Add<PlayerSpawn>(Obj("PlayerSpawn"));

        var canvas = Obj("Canvas");
        // Later code indexes panels by position: 1 is HUD, 2 is Pause, 3 is Score and 4 is
        // GameOverPanel.
        var panels = new[] { "None", "HUD", "Pause", "Score", "GameOverPanel" }.Select(n => Obj(n, canvas)).ToArray();
        Add<AudioSource>(panels[3]);
        var transition = Obj("Transition", canvas);
        // zona is unassigned while its set action runs, so listeners that need it are added after
        // Add returns.
        var zona = Add<UiZona>(Obj("Zona", canvas, tag: "MenuScript"), z =>
        {
            z.menu = panels;
            z.transition = transition;
            z.xp = Add<Slider>(Obj("XP", panels[3]));
            z.alienT = Label("AliensScore", panels[3]);
            z.timeT = Label("TimeScore", panels[3]);
            z.coinsT = Label("CoinsScore", panels[3]);
            // A local helper that puts an Animator and an Image on each star.
            Image Star(string n) { var s = Obj(n, panels[3]); Add<Animator>(s); return Add<Image>(s); }
            z.star0 = Star("Star0");
            z.star1 = Star("Star1");
            z.star2 = Star("Star2");
            z.LvlUp = Picture("LevelUp", panels[3]);
            z.buttonNext = Add<Button>(Obj("Next", panels[3]));
        });
        // Added here because zona only exists once Add returns.
        zona.buttonNext.onClick.AddListener(zona.Salir);

        // HUD: the bars, the fire button or joystick, the power-up, area-attack and weapon buttons.
        var hud = panels[1];
        var joystick = Obj("Joystick", hud);
        var bars = Obj("Bars", hud);
        var uiBars = Add<UiBars>(bars, b =>
        {
            // levelTime is 180.
            b.levelTime = 180;
            b.lives = Label("Lives", bars);
            b.coins = Label("Coins", bars);
            b.cristals = Label("Cristals", bars);
            b.time = Label("Time", bars);
            b.health = Add<Slider>(Obj("HealthBar", bars));
            // The energy slider's maximum is 100; the health slider keeps the default maximum.
            b.munition = Add<Slider>(Obj("EnergyBar", bars), s => s.maxValue = 100);
            b.imageBar = Add<Image>(Obj("EnergyFill", bars));
            b.munitionIcon = Add<Image>(Obj("EnergyIcon", bars));
            b.fireButtonImage = Add<Image>(Obj("Fire", hud));
            // Both the fire button and the fire stick get a ButtonPress.
            Add<ButtonPress>(b.fireButtonImage.gameObject);
            b.fireJoysticImage = Add<Image>(Obj("FireStick", joystick));
            Add<ButtonPress>(b.fireJoysticImage.gameObject);
            b.joystick = joystick;
            b.changeButton = ButtonObj("WeaponButton", hud);
            var power = ButtonObj("PowerUpButton", hud);
            b.spriteAdd = Add<Image>(power.gameObject);
            var use = Add<UiButtonAdd>(power.gameObject);
            // Using the power-up hides its button.
            power.onClick.AddListener(() => { use.Use(); power.gameObject.SetActive(false); });
            // The arrays are created with null entries, and Add then fills every null Sprite, for
            // example fireButton0 and fireButton1 up to imageAdd5. Color is not an asset type, so
            // colorBar keeps default colours.
            b.fireButton = new Sprite[2];
            b.munitionImages = new Sprite[2];
            b.colorBar = new Color[2];
            b.imageAdd = new Sprite[6];
        });
        Add<UiSetSprites>(bars);
        // Wired after Add for the same reason as zona.
        uiBars.changeButton.onClick.AddListener(uiBars.WeaponChange);
        var aoe = Obj("AreaAttack", hud);
        Add<Image>(aoe);
        // The area attack gets the camera's SmothFollow.
        Add<PlayerAOE>(aoe, p => p.sf = follow);

        // Pause, with the in-game options; game over, with the continue buttons.
        var options = Obj("Options", panels[2]);
        Add<UiOptionsGame>(options, o =>
        {
            // o already exists inside the set action, so its method groups bind here. The cam
            // slider runs from 0.5 to 1.5.
            o.music = SliderObj("MusicSlider", options, o.MusicLevel);
            o.fx = SliderObj("FxSlider", options, o.FxLevel);
            o.cam = SliderObj("CamSlider", options, o.CamLevel, 0.5f, 1.5f);
        });
        // Continue, video and skip buttons sit on panels[4].
        var cont = ButtonObj("ContinueButton", panels[4], zona.Continue);
        Add<UiContinueColor>(cont.gameObject);
        var video = ButtonObj("VideoButton", panels[4], zona.ContinueVideo);
        Add<UiContinueVideoColor>(video.gameObject);
        // PlayerMovement.pj0 is read when the button is clicked, not when it is built.
        ButtonObj("SkipButton", panels[4], () => PlayerMovement.pj0.SkipAd());

        Course();
    }

    /// <summary>A short course along x: coins, an alien zone, a portal group, props, traps, gates, an arena, the end.</summary>
    static void Course()
    {
        // The centre is at x 60 and the width 200, so the ground spans x -40 to 160 and covers the
        // course from 0 to 120. Its top is at y 0.
        var ground = Obj("Ground", y: -0.5f, x: 60);
        Box(ground, 200, 1, 40, trigger: false);
        var course = Obj("Course");
        // Coins sit at x 5, 7 and 9 and are not dropped.
        for (int i = 0; i < 3; i++) Coin("Coin" + i, false, course, 5 + 2 * i);

        // Place reparents an object under course at the given x and z. Zone makes a sizeX by 4 by
        // 20 trigger on the Zones layer.
        GameObject Place(GameObject g, float x, float z) { g.transform.parent = course.transform; g.transform.localPosition = new Vector3(x, 0, z); return g; }
        GameObject Zone(string name, float x, float sizeX = 2) { var z = Obj(name, course, x, layer: Zones); Box(z, sizeX, 4, 20); return z; }

        // The WakeZone at x 15 lists these two aliens.
        var spitter = Place(Alien<AiAlien8>("Spitter"), 25, 3);
        var egg = Place(Alien<AiEgg>("EggAlien"), 25, -3);
        Add<ActiveAliens>(Zone("WakeZone", 15), a => a.aliens = new[] { spitter, egg });

        var beamer = Place(Alien<AiAlien6>("Beamer"), 48, 0);
        var small = Place(Alien<AiAlien10>("SmallAlien"), 45, 5);
        // ActiveAliensPortal takes transforms, not objects.
        Add<ActiveAliensPortal>(Zone("PortalZone", 35), a => a.aliens = new[] { beamer.transform, small.transform });

        // Each replacement is built first at the prop's spot and handed to Prop.
        Prop("Crate", 30, 0, course, Add<Crate>(Obj("CrateBroken", course, 30, 0, 0)).gameObject);
        Prop("Barrel", 32, 4, course, Add<Barrel>(Obj("BarrelBroken", course, 32, 0, 4)).gameObject);
        // The cloud starts inactive, with a 4 by 4 trigger and nTime 3.
        var cloud = Obj("PoisonCloud", course, 32, 0, -4, layer: Zones, active: false);
        Box(cloud, 4, 3, 4);
        Add<PoisonTrapCollider>(cloud);
        Add<DeactivateTime>(cloud, d => d.nTime = 3);
        Prop("PoisonBarrel", 32, -4, course, Add<BarrelPoison>(Obj("PoisonBarrelBroken", course, 32, 0, -4), b => b.exp = cloud).gameObject);
        var oneUp = Obj("OneUp", course, 30, 0, 7, layer: Pickups);
        Box(oneUp, 1.5f, 2, 1.5f);
        // Drop1up's MeshFilter and Renderer share the Plane child.
        Add<Drop1up>(oneUp, d => { d.planeF = Add<MeshFilter>(Obj("Plane", oneUp)); d.plane = Add<Renderer>(d.planeF.gameObject); });
        // The LifeCrate's replacement is the OneUp pickup, which starts active.
        Prop("LifeCrate", 30, 7, course, oneUp);

        // Traps sit along x at 55, 60, 65 and 70. The laser zone is only 0.5 wide.
        var fire = Zone("FireTrap", 55, 3);
        Add<FireTrap>(fire, f => f.particulas = Add<ParticleSystem>(Obj("Flames", fire)));
        var laser = Zone("LaserTrap", 60, 0.5f);
        Add<Renderer>(laser);
        Add<LaserTrap>(laser);
        var poison = Obj("PoisonTrap", course, 65, layer: Zones);
        // The clip is set by hand because AudioSource is not a MonoBehaviour, so Add fills no
        // assets for it.
        Add<AudioSource>(poison, a => a.clip = new AudioClip { name = "poisonGas" });
        var gas = Zone("PoisonGas", 65, 3);
        // The gas is moved under the trap so that p.coll is its child.
        gas.transform.parent = poison.transform;
        Add<PoisonTrapCollider>(gas);
        Add<PoisonTrap>(poison, p => { p.coll = gas; p.poisonL = Add<ParticleSystem>(Obj("Left", poison)); p.poisonR = Add<ParticleSystem>(Obj("Right", poison)); });
        var spikes = Zone("SpikeTrap", 70, 2);
        Add<SpikeTrap>(spikes);
        Add<Animator>(spikes);
        Add<SpikeTrapAnim>(spikes);

        // Gates sit at 75 and 82 and the spawner at 88.
        var gate = Zone("Gate", 75, 6);
        Add<Gate2H>(gate, g => g.anim = Add<Animator>(Obj("GateDoor", gate)));
        var laserGate = Zone("LaserGate", 82, 6);
        Add<GateLaser>(laserGate, g => g.anim = Add<Animator>(Obj("LaserGateDoor", laserGate)));
        Add<AlienSpawn>(Zone("Spawner", 88));

        var arena = Zone("Arena", 95);
        // The arena door is at local x 10. The three alien spots are at local x 8 and z -4, 0 and
        // 4. alienTipe is 2.
        Add<KillToOpen>(arena, k =>
        {
            k.anim = Add<Animator>(Obj("ArenaDoor", arena, 10, 0, 0));
            k.alienTipe = 2;
            k.alienPos = Enumerable.Range(0, 3).Select(i => Obj("AlienPos" + i, arena, 8, 0, -4 + 4 * i).transform).ToArray();
            k.posCam0 = Obj("ArenaCam0", arena, 0, 20, -10).transform;
            k.posCam1 = Obj("ArenaCam1", arena, 8, 20, -10).transform;
        });
        // The level end is at x 120.
        Add<LevelEnd>(Zone("LevelEnd", 120));
    }

    /// <summary>A breakable prop that turns into its replacement when broken.</summary>
    static void Prop(string name, float x, float z, GameObject parent, GameObject replacement)
    {
        // Tagged ObjDestroy, with a solid 1.5 by 2 by 1.5 box and Salud 10.
        var g = Obj(name, parent, x, 0, z, tag: "ObjDestroy");
        Add<Renderer>(g);
        Box(g, 1.5f, 2, 1.5f, trigger: false, cy: 1);
        Add<ObjDestroy>(g, o => { o.obj = replacement; o.Salud = 10; });
    }
}
