/*
 * The host's player loop: starts a scene, takes one typed command a line, runs one frame after it
 * and prints the screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public const float frame = 0.125f;
    public static bool quit;

    static Host()
    {
        Engine.buildOrder = Scenes.buildOrder;
        SceneManager.sceneLoaded += Scenes.Lay;
        Application.quitting += () => quit = true;
    }

    public static string Start(string scene)
    {
        quit = false;
        SceneManager.LoadSceneAsync(scene);
        Engine.Frame(frame);
        return Screen();
    }

    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string said = "";
        Action release = null;
        string name = words.Length > 1 ? words[1] : "";
        float value = Number(words, 2);
        GameObject found = GameObject.Find(name);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click" when found?.GetComponent<Button>() != null:
                found.GetComponent<Button>().OnPointerClick(null);
                break;
            case "hold" when found?.GetComponent<EventTrigger>() != null:
                EventTrigger trigger = found.GetComponent<EventTrigger>();
                trigger.OnPointerDown(null);
                Wait(value);
                release = () => trigger.OnPointerUp(null);
                break;
            case "key" when name == "space":
                Input.keyDown = KeyCode.Space;
                break;
            case "key" when name == "left" || name == "right":
                Input.horizontal = name == "left" ? -1f : 1f;
                Wait(value);
                release = () => Input.horizontal = 0f;
                break;
            case "hit" when found?.GetComponent<Collider2D>() != null:
                Contact(found, true);
                break;
            case "leave" when found?.GetComponent<Collider2D>() != null:
                Contact(found, false);
                break;
            case "place" when found != null && words.Length > 3:
                found.transform.position = new Vector2(value, Number(words, 3));
                break;
            case "wait":
                Wait(Number(words, 1));
                break;
            default:
                said = "nothing to do for '" + line + "' here\n";
                break;
        }
        Engine.Frame(frame);
        string screen = said + Screen();
        release?.Invoke();
        return screen;
    }

    static float Number(string[] words, int index)
    {
        float.TryParse(words.Length > index ? words[index] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out float number);
        return number;
    }

    static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / frame); i++)
        {
            Engine.Frame(frame);
        }
    }

    // The player meets other: a collision for two solid colliders, a trigger when either is one.
    public static void Contact(GameObject other, bool enter)
    {
        GameObject player = GameObject.Find("Player");
        Collider2D mine = player.GetComponent<Collider2D>();
        Collider2D theirs = other.GetComponent<Collider2D>();
        if (mine.isTrigger || theirs.isTrigger)
        {
            if (enter)
            {
                player.SendMessage("OnTriggerEnter2D", theirs);
                other.SendMessage("OnTriggerEnter2D", mine);
            }
            return;
        }
        string message = enter ? "OnCollisionEnter2D" : "OnCollisionExit2D";
        player.SendMessage(message, new Collision2D(other));
        other.SendMessage(message, new Collision2D(player));
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + (Time.timeScale == 0f ? " (time frozen)" : "") + "\n");
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            Show(root.transform, screen);
        }
        return screen.ToString();
    }

    static void Show(Transform shown, StringBuilder screen)
    {
        GameObject o = shown.gameObject;
        if (!o.activeInHierarchy)
        {
            return;
        }
        List<string> parts = new List<string>();
        Image image = o.GetComponent<Image>();
        Button button = o.GetComponent<Button>();
        AudioSource sound = o.GetComponent<AudioSource>();
        Rigidbody2D body = o.GetComponent<Rigidbody2D>();
        parts.Add(o.GetComponent<TMP_Text>()?.text);
        parts.Add(image?.sprite?.name ?? o.GetComponent<SpriteRenderer>()?.sprite?.name);
        parts.Add(image != null && !image.color.Equals(Color.white) ? image.color.ToString() : null);
        parts.Add(image != null && image.fillAmount < 1f ? "fill " + image.fillAmount.ToString("0.00") : null);
        parts.Add(button == null ? null : button.interactable ? "button" : "button locked");
        parts.Add(sound == null ? null : sound.isPlaying ? "playing" : "paused");
        parts.Add(o.GetComponent<Collider2D>() == null ? null : "at " + (Vector2)shown.position);
        parts.Add(body == null ? null : "velocity " + body.velocity + " facing " + (shown.rotation.eulerAngles.y == 180f ? "left" : "right"));
        parts.Add(o.GetComponent<Animator>()?.state);
        parts.RemoveAll(part => part == null);
        if (parts.Count > 0)
        {
            screen.Append(o.name + ": " + string.Join(", ", parts) + "\n");
        }
        foreach (Transform child in shown)
        {
            Show(child, screen);
        }
    }
}
