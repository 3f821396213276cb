/*
 * Drives the shelf and waypoint editor tools the way a user would: each test opens a tool through
 * its menu path, then clicks, types or sends scene-view keys through Host, and checks the windows,
 * the objects alive in the scene, the selection and the messages gathered in Log. Most tests read
 * the object a button makes from Selection, since the creating buttons select what they create. A
 * scene load a tool asks for happens only on the next Host.Step, so those checks come in pairs
 * around a step.
 */
using System.Linq;
using System.Reflection;
using UnityEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;
using Xunit;

public class EditorToolTests : SceneTest
{
    /// <summary>
    /// Clicks the labelled button and returns whatever the selection holds afterwards; for the
    /// creating buttons that is the new object.
    /// </summary>
    static GameObject Clicked(string label)
    {
        Host.Click(label);
        return Selection.activeGameObject;
    }

    [Fact]
    public void ShelfMenuItemOpensShelfWithItsIconsAndFoldsColliderAndPhysics()
    {
        // The assertion fails if the menu path is not found, so it checks the path as well as the
        // window it opens.
        Assert.True(EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool"));
        var shelf = Assert.Single(Host.Windows);
        Assert.Equal("Shelf", shelf.titleContent.text);
        // The shelf opens as a tall, narrow strip, 30 wide and 600 high, with its corner at (10,
        // 135).
        Assert.Equal(new Rect(10, 135, 30, 600), shelf.position);

        Host.Repaint();
        // Reads every private instance field of type Texture on the window through reflection.
        // After one repaint, 36 of them must hold a loaded icon, so a missing icon asset shows up
        // as a lower count.
        var icons = typeof(Deos_Shelf_Tool).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(Texture));
        Assert.Equal(36, icons.Count(f => f.GetValue(shelf) != null));
        Assert.Contains("Directional Light", Host.Drawn);
        Assert.Contains("Cube", Host.Drawn);
        Assert.Contains("Sprites", Host.Drawn);
        // The collider and physics sections start folded, so none of their buttons are drawn yet.
        Assert.DoesNotContain("Box Collider", Host.Drawn);
        Assert.DoesNotContain("Rigidbody", Host.Drawn);

        // Each header toggles its section: the first two open, and LIGHTS, which is open from the
        // start, closes.
        Host.Click("COLLIDER");
        Host.Click("PHYSICS");
        Host.Click("LIGHTS");
        Host.Repaint();
        Assert.Contains("Box Collider", Host.Drawn);
        Assert.Contains("Rigidbody", Host.Drawn);
        Assert.DoesNotContain("Directional Light", Host.Drawn);
    }

    [Fact]
    public void CubeButtonMakesASelectedCube()
    {
        EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool");
        var cube = Clicked("Cube");
        Assert.Equal("Cube", cube.name);
        Assert.NotNull(cube.GetComponent<MeshRenderer>());
        Assert.NotNull(cube.GetComponent<BoxCollider>());
    }

    [Fact]
    public void LightButtonsMakeSelectedLightsOfTheirType()
    {
        EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool");
        foreach (var (label, type) in new[] { ("Directional Light", LightType.Directional), ("Point Light", LightType.Point), ("Spot Light", LightType.Spot), ("Area Light", LightType.Area) })
        {
            var light = Clicked(label);
            Assert.Equal(label, light.name);
            Assert.Equal(type, light.GetComponent<Light>().type);
        }
        Assert.NotNull(Clicked("Light Probe Group").GetComponent<LightProbeGroup>());
    }

    [Fact]
    public void BasicButtonsMakeSelectedPrimitivesAndAnEmptyObject()
    {
        EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool");
        // Cylinder and Capsule both expect a capsule collider, and Plane and Quad a mesh collider.
        // The collider is looked up by its type name through GetComponent(string).
        foreach (var (label, collider) in new[] { ("Plane", typeof(MeshCollider)), ("Sphere", typeof(SphereCollider)), ("Cylinder", typeof(CapsuleCollider)), ("Capsule", typeof(CapsuleCollider)), ("Quad", typeof(MeshCollider)) })
        {
            var primitive = Clicked(label);
            Assert.Equal(label, primitive.name);
            Assert.NotNull(primitive.GetComponent<MeshRenderer>());
            Assert.NotNull(primitive.GetComponent(collider.Name));
        }
        // The empty object keeps the default name and carries only its Transform, so GetComponents
        // returns a single component.
        var empty = Clicked("Empty Object");
        Assert.Equal("GameObject", empty.name);
        Assert.Single(empty.GetComponents<Component>());
    }

    [Fact]
    public void BasicMaterialGoesOnEverySelectedRendererAndWarnsWithNoSelection()
    {
        EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool");
        // With nothing selected, the button logs one warning.
        Host.Click("Basic Material");
        Assert.Equal("First you need to select a GameObject!", Assert.Single(Log));

        var sphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        var cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
        // The third object has no renderer and is passed over without a further log entry, as the
        // last Single check confirms.
        Selection.objects = new Object[] { sphere, cube, new GameObject("No Renderer") };
        Host.Click("Basic Material");
        Assert.Equal("Deos_Basic_Mat", sphere.GetComponent<Renderer>().material.name);
        Assert.Equal("Deos_Basic_Mat", cube.GetComponent<Renderer>().material.name);
        Assert.Single(Log);
    }

    [Fact]
    public void ObjectButtonsMakeObjectsOrAddToTheSelection()
    {
        EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool");
        Assert.NotNull(Clicked("Reflection Probe").GetComponent<ReflectionProbe>());
        var camera = Clicked("Camera");
        Assert.All(new[] { typeof(Camera), typeof(FlareLayer), typeof(GUILayer), typeof(AudioListener) }, t => Assert.NotNull(camera.GetComponent(t.Name)));
        var particles = Clicked("Particle System");
        Assert.NotNull(particles.GetComponent<ParticleSystem>());
        // The particle system is tipped to 270 degrees about x, compared to two decimal places.
        Assert.Equal(270, particles.transform.rotation.eulerAngles.x, 2);
        Assert.NotNull(Clicked("Audio Reverb").GetComponent<AudioReverbZone>());
        Assert.Equal("Hello Mimezo", Clicked("3D Text").GetComponent<TextMesh>().text);
        var sprite = Clicked("Sprites");
        Assert.NotNull(sprite.GetComponent<SpriteRenderer>());

        // Terrain is clicked without Clicked, so the new object is looked up by its name instead.
        Host.Click("Terrain");
        Assert.Equal("New Terrain", GameObject.Find("Terrain").GetComponent<Terrain>().terrainData.name);

        // With the sprite still selected, these buttons add their component to it instead of
        // making objects.
        Host.Click("Trail Renderer");
        Host.Click("Audio Source");
        Assert.NotNull(sprite.GetComponent<TrailRenderer>());
        Assert.NotNull(sprite.GetComponent<AudioSource>());

        // With the selection cleared they make nothing: the object count stays the same, and the
        // sprite's trail renderer stays the only one.
        int count = Host.Objects.Count;
        Selection.activeGameObject = null;
        Host.Click("Trail Renderer");
        Host.Click("Audio Source");
        Assert.Equal(count, Host.Objects.Count);
        Assert.Single(Object.FindObjectsOfType(typeof(TrailRenderer)));
    }

    [Fact]
    public void ColliderAndPhysicsButtonsAddToTheSelectedObject()
    {
        EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool");
        // Both sections are opened first, since their buttons are not drawn while folded.
        Host.Click("COLLIDER");
        Host.Click("PHYSICS");
        var target = Clicked("Cube");
        foreach (var label in new[] { "Box Collider", "Sphere Collider", "Capsule Collider", "Wheel Collider", "Meshh Collider", "Rigidbody", "Constant Force", "Hinge Joint", "Fixed Joint", "Spring Joint", "Character Joint", "Cloth" })
            Host.Click(label);
        // Components come back in the order they were added, so the expected list checks that each
        // button added exactly one component of its type, in click order. The first BoxCollider is
        // the cube's own.
        var added = target.GetComponents<Component>().Select(c => c.GetType().Name).ToArray();
        Assert.Equal(new[] { "Transform", "BoxCollider", "BoxCollider", "SphereCollider", "CapsuleCollider", "WheelCollider", "MeshCollider", "Rigidbody", "ConstantForce", "HingeJoint", "FixedJoint", "SpringJoint", "CharacterJoint", "Cloth" }, added);

        var wind = Clicked("Wind Zone");
        // The object's name has no space, unlike its button label.
        Assert.Equal("WindZone", wind.name);
        Assert.NotNull(wind.GetComponent<WindZone>());
    }

    [Fact]
    public void UpdateToolButtonAndVersionMenuItemOpenTheToolsPage()
    {
        EditorApplication.ExecuteMenuItem("Mimezo's Tools/Shelf Tool");
        // The button and the version menu item each open a link; Log records the two in order, the
        // second with a trailing slash.
        Host.Click("Update Tool");
        Assert.True(EditorApplication.ExecuteMenuItem("Mimezo's Tools/[ Version Tool v2.6 ]"));
        Assert.Equal(new[] { "http://www.shelf-tools.example", "http://www.shelf-tools.example/" }, Log);
    }

    [Fact]
    public void WayPointToolMakesSelectsAndDeletesTheMakerAndLoadsTheTestScene()
    {
        Assert.True(EditorApplication.ExecuteMenuItem("Mimezo's Tools/WayPoint Tool"));
        var window = Assert.Single(Host.Windows);
        Assert.Equal("Mimezo's WayPoint Tool", window.titleContent.text);
        Assert.Equal(new Rect(300, 300, 370, 230), window.position);

        // Leftover _Target and _WPMaker objects are made first so the create button can be seen to
        // clear them. Afterwards the scene holds exactly one new _WPMaker at (0, 3, 0) and no
        // _Target.
        new GameObject("_Target");
        new GameObject("_WPMaker");
        Host.Click("1. CREATE 'WP MAKER' TOOL");
        Assert.Null(GameObject.Find("_Target"));
        var maker = Assert.Single(Host.Objects);
        Assert.Equal("_WPMaker", maker.name);
        Assert.NotNull(maker.GetComponent<AI_WPMaker>());
        Near(new Vector3(0, 3, 0), maker.transform.position);

        // Enabling the target selects the maker, and disabling it empties the selection; finishing
        // deletes the maker and leaves the scene empty.
        Host.Click("2.A   ENABLE TARGET");
        Assert.Same(maker, Selection.activeGameObject);
        Host.Click("2.B   DISABLE TARGET");
        Assert.Null(Selection.activeGameObject);
        Host.Click("4.  FINISH 'WP MAKER' (DELETE IT).");
        Assert.Empty(Host.Objects);

        // With the scene modified and its save prompt cancelled, the load gives up: one step later
        // no scene is loaded.
        Host.SceneModified = Host.CancelSave = true;
        Host.Click("LOAD WAYPOINT SCENE TO TEST TOOL!");
        Host.Step();
        Assert.Null(SceneManager.GetActiveScene().name);
        Host.CancelSave = false;
        // Once saving goes ahead, both the load and its log message wait for the next step.
        Host.Click("LOAD WAYPOINT SCENE TO TEST TOOL!");
        Assert.Empty(Log);
        Host.Step();
        Assert.Equal("WPMaker_Scene", SceneManager.GetActiveScene().name);
        Assert.Equal("WayPoint Test Scene Load it!", Assert.Single(Log));
    }

    [Fact]
    public void WPMakerInspectorEditsTheMakerAndPlacesWaypointsAndCharactersUnderTheSceneCamera()
    {
        EditorApplication.ExecuteMenuItem("Mimezo's Tools/WayPoint Tool");
        Host.Click("1. CREATE 'WP MAKER' TOOL");
        Host.Click("2.A   ENABLE TARGET");
        var maker = Selection.activeGameObject.GetComponent<AI_WPMaker>();
        // The maker starts clean. Typing into the three inspector fields sets its waypoint number,
        // auto height and character name, and marks it dirty.
        Assert.False(EditorUtility.IsDirty(maker));
        Host.Type("Waypoint Name", "7");
        Host.Type("Auto Height", "1.5");
        Host.Type("Character Name", "Guard");
        Assert.Equal((7, 1.5f, "Guard"), (maker.vNameWP, maker.vAutoHeight, maker.vNameEnemyAI));
        Assert.True(EditorUtility.IsDirty(maker));

        // A scene camera at (2, 20, 0), turned 90 degrees about x, looks straight down. The scene
        // GUI pass puts _Target one unit along that view, at (2, 19, 0).
        var sceneCamera = new GameObject("Scene Camera").AddComponent<Camera>();
        sceneCamera.transform.position = new Vector3(2, 20, 0);
        sceneCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
        Camera.current = sceneCamera;
        Host.SceneGUI();
        Near(new Vector3(2, 19, 0), GameObject.Find("_Target").transform.position);

        // With no mesh below the camera, C (waypoint) and V (character) each log a warning.
        Host.SceneGUI(KeyCode.C);
        Host.SceneGUI(KeyCode.V);
        Assert.Equal(new[] { "No mesh detected to insert Waypoint!", "There's no any mesh in the target to insert it!" }, Log);

        // A unit cube scaled to 50 by 1 by 50 at the origin lies under the camera, so the same
        // keys now place objects on it and log its name.
        var ground = GameObject.CreatePrimitive(PrimitiveType.Cube);
        ground.name = "Ground";
        ground.transform.localScale = new Vector3(50, 1, 50);
        Host.SceneGUI(KeyCode.C);
        // The waypoint's name ends with the typed number 7, and its height pivot copies the Auto
        // Height of 1.5.
        var waypoint = GameObject.Find("Deos Waypoint_7");
        Near(new Vector3(2, 10.5f, 0), waypoint.transform.position);
        Assert.Equal(1.5f, waypoint.GetComponent<AI_WayPoint>().ChaHeightPivot);
        Host.SceneGUI(KeyCode.V);
        Near(new Vector3(2, 1.5f, 0), GameObject.Find("Guard").transform.position);
        // Skip(2) passes over the two earlier warnings.
        Assert.Equal(new[] { "WayPoint Created on: Ground", "Character Created on: Ground" }, Log.Skip(2));
    }

    [Fact]
    public void WaypointStandsItsHeightPivotAboveTheGroundBelow()
    {
        // The ground's top face is at y 0.5, half the cube's unit height. A waypoint dropped from
        // y 10 with height pivot 2 settles after one step at 0.5 + 2 = 2.5, keeping its x and z.
        var ground = GameObject.CreatePrimitive(PrimitiveType.Cube);
        ground.transform.localScale = new Vector3(50, 1, 50);
        var waypoint = (GameObject)Object.Instantiate(Resources.Load("WayPoints/Prefab_WayPoint"), new Vector3(3, 10, 4), Quaternion.identity);
        waypoint.GetComponent<AI_WayPoint>().ChaHeightPivot = 2;
        Host.Step();
        Near(new Vector3(3, 2.5f, 4), waypoint.transform.position);
    }
}
