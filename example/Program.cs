// The host: does the editor's part. It builds each scene's objects, plays the frames and turns
// typed lines into a player's actions, then prints a status line after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

MainMenuManager menu = null;
GameManager game = null;
TimerReduce timer = null;
GameObject[] cars = null, shown = null;

GameObject Make(string name, bool active = true)
{
    var o = new GameObject(name);
    o.SetActive(active);
    return o;
}

SceneManager.build = scene =>
{
    var panel = Make("Panel", false);
    shown = new[] { panel };
    if (scene == "Menu")
    {
        Make("MainSound").AddComponent<AudioSource>();
        menu = Make("MainMenuManager").AddComponent<MainMenuManager>();
        menu.menu = panel;
        menu.PlayButtonSound = menu.gameObject.AddComponent<AudioSource>();
        timer = null;
    }
    else
    {
        cars = new[] { "MainCar", "PlayerCar1", "PlayerCar2" }.Select(n => Make(n)).ToArray();
        foreach (var car in cars)
        {
            car.AddComponent<Rigidbody>();
            car.AddComponent<ThrustEffect>();
        }
        var data = Make("DataImplementer").AddComponent<DataImplementer>();
        data.MainCar = cars[0];
        data.PlayerCar1 = cars[1];
        data.PlayerCar2 = cars[2];
        game = Make("GameManager").AddComponent<GameManager>();
        timer = Make("Timer").AddComponent<TimerReduce>();
        timer.countdownText = Make("Fuel").AddComponent<Image>();
        timer.AdPanel = Make("AdPanel");
        timer.menu = panel;
        Make("Zone").AddComponent<Collider>().gameObject.tag = "Thrust";
        shown = cars.Prepend(timer.AdPanel).Prepend(panel).ToArray();
    }
};

SceneManager.LoadScene("Menu");
Engine.Run(0.02f);
for (string line; (line = Console.ReadLine()) != null;)
{
    var word = line.Split(' ');
    switch (word[0])
    {
        case "car":
            PlayerPrefs.SetInt("CarNo", int.Parse(word[1]));
            break;
        case "wait":
            Engine.Run(float.Parse(word[1]));
            break;
        case "Environment":
        case "MoreGames":
            menu.MainMenuButton(word[0]);
            break;
        case "pause":
            game.Pause(word[1] == "on");
            break;
        case "restart":
            game.Restart();
            break;
        case "MainMenu":
            game.MainMenuButton(word[0]);
            break;
        case "refill":
            timer.Refill();
            break;
        case "drive":
            var driven = cars.First(c => c.activeInHierarchy);
            driven.GetComponent<Rigidbody>().velocity.z = float.Parse(word[1]);
            driven.SendMessage("OnTriggerEnter", GameObject.Find("Zone").GetComponent<Collider>());
            break;
    }
    Console.WriteLine($"scene {Application.loadedLevel} time {Time.timeScale} volume {AudioListener.volume}"
        + (timer ? $" fuel {timer.countdownText.fillAmount:0.000}" : "")
        + " shown " + string.Join(" ", shown.Where(o => o.activeInHierarchy).Select(o => o.name)));
}
