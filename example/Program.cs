// The host: does the editor's part, building the scenes, playing frames and taking typed lines.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs the game from typed commands. SceneManager.build creates each scene's objects by hand when
// the engine loads it. It wires either the menu manager or the cars, game manager and fuel timer
// into the variables the commands call. Each input line is one command, followed by a status line:
// scene index, time scale, volume, fuel while a timer exists, and the names in shown that Find
// returns as active.
string[] shown = { "Panel", "AdPanel", "MainCar", "PlayerCar1", "PlayerCar2" };
MainMenuManager menu = null;
GameManager game = null;
TimerReduce timer = null;

SceneManager.build = scene =>
{
    var panel = new GameObject("Panel");
    panel.SetActive(false);
    // Cleared so that a Menu status line leaves out fuel.
    timer = null;
    if (scene == "Menu")
    {
        new GameObject("MainSound").AddComponent<AudioSource>();
        menu = new GameObject("MainMenuManager").AddComponent<MainMenuManager>();
        menu.menu = panel;
        menu.PlayButtonSound = menu.gameObject.AddComponent<AudioSource>();
        return;
    }
    // These are the last three names of shown; each car gets a Rigidbody and a ThrustEffect for
    // the drive command.
    var cars = shown[2..].Select(n => new GameObject(n)).ToArray();
    foreach (var car in cars)
    {
        car.AddComponent<Rigidbody>();
        car.AddComponent<ThrustEffect>();
    }
    var data = new GameObject("DataImplementer").AddComponent<DataImplementer>();
    data.MainCar = cars[0];
    data.PlayerCar1 = cars[1];
    data.PlayerCar2 = cars[2];
    game = new GameObject("GameManager").AddComponent<GameManager>();
    timer = new GameObject("Timer").AddComponent<TimerReduce>();
    timer.countdownText = new GameObject("Fuel").AddComponent<Image>();
    timer.AdPanel = new GameObject("AdPanel");
    timer.menu = panel;
    new GameObject("Zone") { tag = "Thrust" }.AddComponent<Collider>();
};

Application.levels = new[] { "Menu", "GamePlay" };
SceneManager.LoadScene("Menu");
// 0.02 s is one frame, which builds Menu and sends its objects Awake and Start.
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
            // Seconds round to frames, so 2.1 gives 105.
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
            // Picks the first car whose object is active; Select gives null for the others.
            var car = shown[2..].Select(GameObject.Find).First(c => c);
            car.GetComponent<Rigidbody>().velocity.z = float.Parse(word[1]);
            car.SendMessage("OnTriggerEnter", GameObject.Find("Zone").GetComponent<Collider>());
            break;
    }
    Console.WriteLine($"scene {Application.loadedLevel} time {Time.timeScale} volume {AudioListener.volume}"
        + (timer ? $" fuel {timer.countdownText.fillAmount:0.000}" : "") + " shown "
        + string.Join(" ", shown.Where(n => GameObject.Find(n))));
}
