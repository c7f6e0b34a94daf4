// Plays one short session through the scenes that Scenes.cs builds, printing a line per step.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

if (args.Length != 2)
{
    Console.WriteLine("usage: dotnet run --project example -- NAME PASSWORD");
    return 2;
}
string name = args[0], password = args[1];

Scenes.Open();
Scenes.Frame();
var login = Object.FindObjectOfType<Loginn>();
if (!File.Exists(@"E:\UnityTest\" + name + ".txt"))
{
    var register = Object.FindObjectOfType<Registerr>();
    login.RegisterBtn();
    Type(register.username, name);
    Type(register.password, password);
    Type(register.confPassword, password);
    Scenes.Frame();
    register.RegisterButton();
    Step($"registered {name}; panels shown: {Scenes.Shown(register.Panels)}");
}

Type(login.username, name);
Type(login.password, password);
Scenes.Frame();
Input.Press(KeyCode.Return);
Scenes.Frame();
if (SceneManager.GetActiveScene().name != "MainMenu")
{
    Step($"login refused; panels shown: {Scenes.Shown(login.Panels)}");
    return 1;
}

Scenes.Frame();
var menu = Object.FindObjectOfType<MainManuHandl>();
Step($"MainMenu: player {menu.nameTxt.text}, cash {menu.cash.text}, garage {menu.Grgcash.text}, shop {menu.shopcash.text}");
menu.ChestBtnClick();
Scenes.Frame();
Step($"chest claimed: cash {menu.cash.text}, next chest in {menu.chesttimer.text}");
menu.selectBtn();
menu.SnowLevel1();
Scenes.Frame();
Scenes.Frame();
var game = Object.FindObjectOfType<SnowGamePlay>();
Step($"{SceneManager.GetActiveScene().name}: snow level {PlayerPrefs.GetInt("snowinn")}, car1 {PlayerPrefs.GetInt("car1")}, time {game.time.text}, cash {game.cash.text}");

var finish = Object.FindObjectOfType<SnowFinalPoint>();
finish.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Player0(Clone)").GetComponent<Collider>());
Scenes.Frame();
Step($"crossed the line first: complete panel {(finish.CompletePnl.activeSelf ? "shown" : "hidden")}, winner {GameObject.Find("namee0").GetComponent<Text>().text}, cash {game.cash.text}");

game.Nextbtn();
Scenes.Frame();
menu = Object.FindObjectOfType<MainManuHandl>();
Step($"Next: {SceneManager.GetActiveScene().name}, snow level {PlayerPrefs.GetInt("snowinn")}, menu panels shown: {Scenes.Shown(menu.Panel)}, cash {menu.cash.text}");
return 0;

static void Type(GameObject field, string text) => field.GetComponent<InputField>().text = text;

static void Step(string line) => Console.WriteLine("== " + line);
