/*
 * Builds a small camera-and-player scene on the simulated host and checks the camera behaviours.
 * These are hotspots that move the camera, aim it at the player and change field of view; a
 * cinematic hotspot that narrows the view for replay ghosts only; wind audio driven by the tracked
 * object's speed; and the main-menu camera's state targets. Field of view is checked both on the
 * Camera and through the global shader float "_CameraFOVY", so the behaviours must keep the two in
 * step.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    /// <summary>
    /// Returns the camera transform and hands out the player's collider, so tests can pass it to
    /// trigger handlers directly.
    /// </summary>
    private static Transform Scene(out Collider p_player)
    {
        GameObject cam = new GameObject("Cam") { tag = "MainCamera" };
        cam.transform.position = new Vector3(0, 5, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraFollow>();
        // CameraWind gets a clip here; the wind test later reads the camera's audio source for
        // volume and pitch.
        cam.AddComponent<CameraWind>().SoundWind = new AudioClip();
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody>();
        p_player = player.AddComponent<Collider>();
        return cam.transform;
    }

    private static float Fov()
    {
        return Shader.GetGlobalFloat("_CameraFOVY");
    }

    private static void Frames(int p_count)
    {
        for (int i = 0; i < p_count; i++)
        {
            Host.Frame();
        }
    }

    [Fact]
    public void HotspotMovesLooksAndResumesFollow()
    {
        Host.Reset();
        Transform cam = Scene(out Collider player);
        Host.Frame();
        CameraHotspot spot = new GameObject("S").AddComponent<CameraHotspot>();
        spot.MOVE_CAMERA_TO = new GameObject("To").transform;
        spot.MOVE_CAMERA_TO.position = Vector3.up * 20;
        spot.IS_LOOK_AT_PLAYER = true;
        spot.CHANGE_FOVY = 40;
        // The trigger is sent as a message instead of through physics, so its effect is in place
        // before any frame runs.
        spot.SendMessage("OnTriggerEnter", player);
        Assert.Equal(40, cam.camera.fieldOfView);
        Assert.Equal(40, Fov());
        player.transform.position = new Vector3(10, 0, 5);
        Host.Frame();
        Assert.True(cam.position == Vector3.up * 20);
        // After one frame the camera sits exactly on the target and faces the player's new
        // position within 1e-4.
        Assert.True(Vector3.Distance(cam.rotation * Vector3.forward, (player.transform.position - cam.position).normalized) < 1E-4f);
        // A hotspot with no target resumes following: (10,0,5) plus the starting offset (0,5,-10)
        // gives (10,5,-5).
        new GameObject("B").AddComponent<CameraHotspot>().SendMessage("OnTriggerEnter", player);
        Host.Frame();
        Assert.True(cam.position == new Vector3(10, 5, -5));
    }

    [Fact]
    public void CinematicFovForReplaysOnly()
    {
        Host.Reset();
        Camera cam = Scene(out Collider player).camera;
        CameraCinematicHotspot spot = new GameObject("C").AddComponent<CameraCinematicHotspot>();
        Collider ghost = PlayerReplay.ReplayGhost("1 2 3", "A", 9).GetComponent<Collider>();
        spot.SendMessage("OnTriggerEnter", player);
        // The player leaves the default 60; only the ghost narrows it to 53, and exit restores 60
        // on both the camera and the shader global.
        Assert.Equal(60, cam.fieldOfView);
        spot.SendMessage("OnTriggerEnter", ghost);
        Assert.Equal(53, cam.fieldOfView);
        Assert.Equal(53, Fov());
        spot.SendMessage("OnTriggerExit", ghost);
        Assert.Equal(60, cam.fieldOfView);
        Assert.Equal(60, Fov());
    }

    [Fact]
    public void WindFollowsSpeedThenRemovesItself()
    {
        Host.Reset();
        Transform cam = Scene(out Collider player);
        CameraWind wind = cam.GetComponent<CameraWind>();
        AudioSource audio = cam.audio;
        player.rigidbody.velocity = Vector3.forward * 40;
        Frames(60);
        Assert.True(audio.isPlaying);
        Assert.Equal(0.4, audio.volume, 2);
        // At speed 40, sixty frames let volume settle at 0.4 and pitch at 1.5 (two decimals).
        Assert.Equal(1.5, audio.pitch, 2);
        Time.timeScale = 0.2f;
        Host.Frame();
        // One frame at time scale 0.2 already gives volume 0 and pitch 0.75, so this case is not
        // eased.
        Assert.Equal(0, audio.volume);
        Assert.Equal(0.75f, audio.pitch);
        Time.timeScale = 1;
        // With the flag off, speed is taken from position change; a 0.4 step per frame settles
        // volume at 0.1.
        wind.IsUsingRigidbody = false;
        for (int i = 0; i < 60; i++)
        {
            player.transform.position = Vector3.forward * 0.4f * i;
            Host.Frame();
        }
        Assert.Equal(0.1, audio.volume, 2);
        wind.IsUsingRigidbody = true;
        Object.Destroy(player.gameObject);
        GameObject hips = new GameObject("Hips");
        // With the player gone, a "Hips" child under an object tagged DeadPlayer drives the wind,
        // bringing volume back to 0.4.
        hips.transform.parent = new GameObject("Dead") { tag = "DeadPlayer" }.transform;
        hips.AddComponent<Rigidbody>().velocity = Vector3.up * 40;
        Frames(60);
        Assert.Equal(0.4, audio.volume, 2);
        Object.Destroy(hips.transform.parent.gameObject);
        Frames(2);
        // Once no player of either kind remains, audio stops within two frames and the camera
        // object is destroyed; Unity's overloaded equality makes it compare equal to null.
        Assert.True(!audio.isPlaying && cam == null);
    }

    [Fact]
    public void MainMenuCameraMovesToEachState()
    {
        Host.Reset();
        Transform cam = new GameObject("Cam") { tag = "MainCamera" }.AddComponent<Camera>().transform;
        // Instance is read without first creating the menu camera; the camera tagged MainCamera is
        // what moves.
        MainMenuCamera menu = MainMenuCamera.Instance;
        Frames(300);
        Assert.True(Vector3.Distance(cam.position, new Vector3(-21.2f, 149.1f, 62.3f)) < 0.05f);
        menu.SetState(MainMenuCamera.State.STATE_TV);
        cam.camera.fieldOfView = 45;
        Frames(50);
        Assert.True(Vector3.Distance(cam.position, new Vector3(-32.86f, 145.36f, 56.92f)) < 0.05f);
        // The field of view set directly on the camera is copied to the shader global.
        Assert.Equal(45, Fov());
    }
}
