// Does the host's part, as the Unity editor and player would: runs the Shelf Tool and clicks its Cube button, then
// plays a small level of the game's own components in which the player shoots an enemy.
using System;
using UnityEditor;
using UnityEngine;
using UnityStandIn;

Console.WriteLine("> menu Mimezo's Tools/Shelf Tool, click Cube");
EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool");
Host.Click("Cube");

var player = new GameObject("Player") { tag = "Player" };
var gun = player.AddComponent<AI_JugadorDisparo>();
gun.velocidadbala = 10;
gun.tiempoentredisparos = 1;
player.AddComponent<AI_BolsaJugador>();

var enemy = new GameObject("Enemy") { tag = "Enemigo" };
enemy.transform.position = new Vector3(0, 0, 3);
enemy.AddComponent<BoxCollider>();
var life = enemy.AddComponent<AI_VidaEnemigo>();
life.tipoenemigo = 1;
life.vidaenemigo = 1;

Console.WriteLine("> play, press R, two seconds");
Host.Step();
Host.Press(KeyCode.R);
Host.Step((int)(2 / Host.FrameTime));

Console.WriteLine("> objects left in the scene:");
foreach (var g in Host.Objects) Console.WriteLine($"{g.name} at {g.transform.position}");
