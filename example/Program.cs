// The start: does the host's part, what the "Game" scene would hold and what the player would do, and prints what the GUI drew.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// PrintGUI prints each entry of Host.Calls as it stands when called, so each use comes right after
/// a Host.Frame or Host.RunUntil, to show what that last step drew.
/// </summary>
public static class Program
{
    private static void PrintGUI(string p_heading)
    {
        Console.WriteLine("--- GUI: " + p_heading);
        foreach (Host.GUICall call in Host.Calls)
        {
            Console.WriteLine("  " + call);
        }
    }

    public static void Main()
    {
        // The server keeps its files in a "data" folder beside the program and listens on a port
        // from GetFreePort. Its Url goes into MyConst.SERVER_URL before any GUI object exists, so
        // every later request from the game is sent to it.
        HighscoresServer server = new HighscoresServer(Path.Combine(AppContext.BaseDirectory, "data"), HighscoresServer.GetFreePort());
        server.Start();
        MyConst.SERVER_URL = server.Url;

        new GameObject("AdsManager").AddComponent<AdsManager>();
        Host.Frame();
        Application.LoadLevel("MainMenu");
        Host.Frame();
        // "Level1" is the first entry of GUILevelDatabase.LevelNames, so the level counts as
        // replayable and its next level is "Level2".
        LevelLoader.LoadLevel("Level1");

        // The objects below are made by hand. The "Player" tag must be set before the next frame,
        // because CameraFollow.Start looks the player up by that tag. With the player at the
        // origin, the stored camera offset is (0, 5, -10).
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody>();
        Collider playerCollider = player.AddComponent<Collider>();
        new GameObject("Hips").transform.parent = player.transform;
        GameObject mainCamera = new GameObject("Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0f, 5f, -10f);
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<CameraFollow>();
        mainCamera.AddComponent<CameraWind>().SoundWind = Resources.Load<AudioClip>("Sounds/wind");
        GameObject cameraTarget = new GameObject("CameraTarget");
        cameraTarget.transform.position = new Vector3(40f, 10f, -5f);
        // The hotspot gets a target at (40, 10, -5), is told to look at the player and is given a
        // field of view of 45.
        GameObject hotspotObject = new GameObject("CameraHotspot");
        CameraHotspot hotspot = hotspotObject.AddComponent<CameraHotspot>();
        hotspot.MOVE_CAMERA_TO = cameraTarget.transform;
        hotspot.IS_LOOK_AT_PLAYER = true;
        hotspot.CHANGE_FOVY = 45f;
        GameObject cinematicHotspot = new GameObject("CameraCinematicHotspot");
        cinematicHotspot.AddComponent<CameraCinematicHotspot>();
        GameObject levelGUI = new GameObject("LevelGUI");
        levelGUI.AddComponent<AudioSource>();
        levelGUI.AddComponent<GUIRaceLevel>();
        Host.Frame();
        PrintGUI("the level HUD");

        // Each of the 100 steps sets a velocity of 30 along x and moves the player by velocity *
        // 0.02, which is 0.6 units. The player ends 60 units along x. At i == 50 the player is at
        // x = 30.6 when it is sent into the hotspot.
        for (int i = 0; i < 100; i++)
        {
            player.rigidbody.velocity = new Vector3(30f, 0f, 0f);
            player.transform.position += player.rigidbody.velocity * 0.02f;
            if (i == 50)
            {
                // SendMessage calls the hotspot's OnTriggerEnter with the player's collider, in
                // place of a physics trigger.
                hotspotObject.SendMessage("OnTriggerEnter", playerCollider);
            }
            Host.Frame();
        }
        Camera camera = Camera.main;
        // The camera's rotation times Vector3.forward gives the direction it faces. The wind
        // volume and pitch are printed with two decimals.
        Console.WriteLine("--- camera at " + camera.transform.position + ", looking along " + (camera.transform.rotation * Vector3.forward) +
            ", fov " + camera.fieldOfView + ", wind volume " + camera.audio.volume.ToString("0.00") + ", pitch " + camera.audio.pitch.ToString("0.00"));

        Host.Click("v3_btn_multiplayer");
        // A ghost button's text is the name, a space and the score (see AddGhostButtons). Waiting
        // for "Anna 40500" therefore waits until the server's list has arrived and its button has
        // been drawn.
        Host.RunUntil(delegate() { return Host.Calls.Exists(delegate(Host.GUICall p_call) { return p_call.Text == "Anna 40500"; }); });
        PrintGUI("the set ghost popup");
        Host.Click("Anna 40500");
        // Clicking the ghost only starts its download, so the code loops until an object named
        // "PlayerReplay" can be found.
        Host.RunUntil(delegate() { return GameObject.Find("PlayerReplay") != null; });
        GameObject ghost = GameObject.Find("PlayerReplay");
        Host.Frame();
        // The fov is printed between the enter and exit messages, so the field of view inside the
        // cinematic hotspot can be compared with the one after it.
        cinematicHotspot.SendMessage("OnTriggerEnter", ghost.GetComponent<Collider>());
        Console.WriteLine("--- ghost at " + ghost.transform.position + ", fov in the cinematic hotspot " + camera.fieldOfView);
        cinematicHotspot.SendMessage("OnTriggerExit", ghost.GetComponent<Collider>());
        Console.WriteLine("--- fov after it " + camera.fieldOfView);

        Host.Click("v3_btn_home");
        Host.Frame();
        // One frame after the home click, the loaded scene name and the banner flag are printed.
        // The server is stopped last.
        Console.WriteLine("--- scene " + Application.loadedLevelName + ", banner shown " + AD_AdsManager.IsShowingBannerAds);
        server.Stop();
    }
}
