/*
 * Builds a dockable editor window that shows one scrollable column of icon buttons for creating
 * scene objects and adding components. The static menu method opens and places the window. OnGUI
 * then runs for every layout, repaint and input event: it reloads the icon textures from
 * Resources, draws five collapsible groups whose open state lives in bool fields, and acts on a
 * click within the same call. Buttons that create an object make it the active selection, and
 * buttons that add a component act on Selection.activeGameObject, so you can create an object and
 * then add to it. The scroll view and vertical group opened near the top of OnGUI are closed in
 * reverse order at its end.
 */
using UnityEngine;
using UnityEditor;

[System.Serializable]
public class Deos_Shelf_Tool : EditorWindow 
{


    //OBJECTS
    private GameObject[] SeleccionMesh;
	/// <summary>
	/// Button size in pixels. Every icon button is given a width of 78 and a height of 40 through
	/// GUILayout.Width and GUILayout.Height.
	/// </summary>
	private int Ico_W = 78;
	private int Ico_H = 40;
	/// <summary>
	/// Gap in pixels added with GUILayout.Space. It goes before the top button and before the
	/// lights, basics, collider and physics groups, but not before the objects group.
	/// </summary>
	private int Ico_S = 10;
	/// <summary>
	/// Passed into BeginScrollView on each OnGUI call and overwritten with its return value, so the
	/// scroll offset carries over from one repaint to the next.
	/// </summary>
	private Vector2 scrollPosition;
	/// <summary>
	/// Loop counter that the Basic Material button reuses. It is a field, so its value after a
	/// click is whatever the last loop left behind.
	/// </summary>
	private int i = 0;
    bool showShaders = false;
    /// <summary>
    /// Foldout states. Each one is passed to EditorGUILayout.Foldout and replaced by its return
    /// value, so a group stays open or closed between calls while the window exists. Lights, basics
    /// and objects start open; colliders and physics start closed.
    /// </summary>
    bool showLights = true;
    bool showBasics = true;
    bool showGObjects = true;
    bool showColliders = false;
    bool showPhysics = false;

    //TOOLS ICONS
    private Texture MimezoTools_icon;
    private Texture Cube_icon;
    private Texture Sphere_icon;
    private Texture Cylinder_icon;
    private Texture Capsule_icon;
    private Texture Plane_icon;
    private Texture Quad_icon;
    private Texture Empty_icon;
    private Texture Particles_icon;
    private Texture Trail_icon;
    private Texture ASource_icon;
    private Texture AReverb_icon;

    //LIGHT ICONS
    private Texture PointLight_icon;
    private Texture SpotLight_icon;
    private Texture DirectionalLight_icon;
    private Texture LightProbe_ico;
    private Texture AreaLight_icon;
    private Texture Camera_icon;

    //COLLIDERS ICONS
    private Texture BoxCollider_icon;
    private Texture SphereCollider_icon;
    private Texture CapsuleCollider_icon;
    private Texture WheelCollider_icon;
    private Texture Rigidbody_icon;
    private Texture Cloth_icon;
    private Texture WindZone_icon;
    private Texture _3DText_icon;
    private Texture Terrain_icon;
    private Texture ConstantForce_icon;
    private Texture HingeJoint_icon;
    private Texture FixedJoint_icon;
    private Texture SpringJoint_icon;
    private Texture CharacterJoint_icon;
    private Texture Shader_icon;

    //SHADERS ICONS
    private Texture ReflectionProbe_ico;
    private Texture MeshCollider_ico;
    private Texture Sprites_ico;
    private Texture Hologram_icon;
    private Texture Cartoon_icon;
    private Texture Dissolve_icon;
    private Texture Refraction_icon;
    private Texture Scatter_icon;
    private Texture ClothVeget_icon;
    private Texture Parallax_icon;

	[MenuItem("Mimezo's Tools/Shelf Tool &_S")] //Shortcut > Alt + S

	public static void ShowWindowMenuTool () {
		EditorWindow w = EditorWindow.GetWindow(typeof(Deos_Shelf_Tool),false,"Shelf");
		// Position x 10, y 135, with a width of 30 and a height of 600: a narrow, tall strip sized
		// for a single column of icons.
		w.position = new Rect(10,135,30,600);
		w.Show();
    }

	/// <summary>
	/// For each event the editor sends, this both draws the buttons and, when a button reports a
	/// click, performs that button's action right away.
	/// </summary>
	public void OnGUI () {

        // IMAGES SETTINGS

        MimezoTools_icon = (Texture)Resources.Load("Shelf/DeosTool");
        Cube_icon = (Texture)Resources.Load("Shelf/Cube");
        Sphere_icon = (Texture)Resources.Load("Shelf/Sphere");
        Cylinder_icon = (Texture)Resources.Load("Shelf/Cylinder");
        Capsule_icon = (Texture)Resources.Load("Shelf/Capsule");
        Plane_icon = (Texture)Resources.Load("Shelf/Plane");
        Quad_icon = (Texture)Resources.Load("Shelf/Quad");
        Empty_icon = (Texture)Resources.Load("Shelf/Empty");
        Particles_icon = (Texture)Resources.Load("Shelf/Particles");
        Trail_icon = (Texture)Resources.Load("Shelf/Trail");
        ASource_icon = (Texture)Resources.Load("Shelf/ASource");
        AReverb_icon = (Texture)Resources.Load("Shelf/AReverb");

        PointLight_icon = (Texture)Resources.Load("Shelf/PointLight");
        SpotLight_icon = (Texture)Resources.Load("Shelf/SpotLight");
        DirectionalLight_icon = (Texture)Resources.Load("Shelf/DirectionalLight");
        LightProbe_ico = (Texture)Resources.Load("Shelf/LightProbe");
        AreaLight_icon = (Texture)Resources.Load("Shelf/AreaLight");
        Camera_icon = (Texture)Resources.Load("Shelf/Camera");

        BoxCollider_icon = (Texture)Resources.Load("Shelf/BoxCollider");
        SphereCollider_icon = (Texture)Resources.Load("Shelf/SphereCollider");
        CapsuleCollider_icon = (Texture)Resources.Load("Shelf/CapsuleCollider");
        WheelCollider_icon = (Texture)Resources.Load("Shelf/WheelCollider");
        Rigidbody_icon = (Texture)Resources.Load("Shelf/Rigidbody");
        Cloth_icon = (Texture)Resources.Load("Shelf/Cloth");
        WindZone_icon = (Texture)Resources.Load("Shelf/WindZone");
        _3DText_icon = (Texture)Resources.Load("Shelf/3DText");
        Terrain_icon = (Texture)Resources.Load("Shelf/Terrain");
        ConstantForce_icon = (Texture)Resources.Load("Shelf/ConstantForce");
        HingeJoint_icon = (Texture)Resources.Load("Shelf/HingeJoint");
        FixedJoint_icon = (Texture)Resources.Load("Shelf/FixedJoint");
        SpringJoint_icon = (Texture)Resources.Load("Shelf/SpringJoint");
        CharacterJoint_icon = (Texture)Resources.Load("Shelf/CharacterJoint");

        Shader_icon = (Texture)Resources.Load("Shelf/Shader");

        ReflectionProbe_ico = (Texture)Resources.Load("Shelf/ReflectionProbe");
        MeshCollider_ico = (Texture)Resources.Load("Shelf/MeshCollider");
        Sprites_ico = (Texture)Resources.Load("Shelf/Sprite");


        //MENU MIMEZO'S TOOLS

        scrollPosition = EditorGUILayout.BeginScrollView(scrollPosition);
        EditorGUILayout.BeginVertical();

        GUILayout.Space(Ico_S);

        // Every button here uses empty text plus an icon and a tooltip, and returns true only in
        // the call that handles its click. This one opens the tool's web page in the default
        // browser.
        if (GUILayout.Button(new GUIContent("", MimezoTools_icon, "Update Tool"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
        {
            Help.BrowseURL("http://www.shelf-tools.example");
        }

        //LIGHTS

        GUILayout.Space(Ico_S);

        showLights = EditorGUILayout.Foldout(showLights, "LIGHTS");    

        if (showLights)
        { 
            if (GUILayout.Button(new GUIContent("", DirectionalLight_icon, "Directional Light"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // Each light button creates a named object, adds a Light, sets the light's type
                // and then selects the object, so buttons further down act on the new light.
                GameObject Light1 = new GameObject("Directional Light");
                Light1.AddComponent<Light>();
                Light1.GetComponent<Light>().type = LightType.Directional;
                Selection.activeGameObject = Light1;
            }

            if (GUILayout.Button(new GUIContent("", PointLight_icon, "Point Light"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject Light1 = new GameObject("Point Light");
                Light1.AddComponent<Light>();
                Light1.GetComponent<Light>().type = LightType.Point;
                Selection.activeGameObject = Light1;
            }

            if (GUILayout.Button(new GUIContent("", SpotLight_icon, "Spot Light"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject Light1 = new GameObject("Spot Light");
                Light1.AddComponent<Light>();
                Light1.GetComponent<Light>().type = LightType.Spot;
                Selection.activeGameObject = Light1;
            }

            if (GUILayout.Button(new GUIContent("", AreaLight_icon, "Area Light"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject Light1 = new GameObject("Area Light");
                Light1.AddComponent<Light>();
                Light1.GetComponent<Light>().type = LightType.Area;
                Selection.activeGameObject = Light1;
            }

            // The probe group gets a LightProbeGroup component and no Light.
            if (GUILayout.Button(new GUIContent("", LightProbe_ico, "Light Probe Group"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject Light1 = new GameObject("Light Probe Group");
                Light1.AddComponent<LightProbeGroup>();
                Selection.activeGameObject = Light1;
            }

        }

        //BASICS MENU

        GUILayout.Space(Ico_S);

        showBasics = EditorGUILayout.Foldout(showBasics, "BASICS");

        if (showBasics)
        { 
            if (GUILayout.Button(new GUIContent("", Shader_icon, "Basic Material"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {            
                // Unlike the other buttons, this one acts on every selected object, not just the
                // active one. The material is loaded once per click and given to each of them.
                GameObject[] selected = Selection.gameObjects;
                Material Mymat = (Material)Resources.Load("Material/Deos_Basic_Mat");
                // With nothing selected the array is empty, so the warning branch runs instead of
                // the loop.
                if(selected.Length!=0)
                {
                    for(i=0; i<selected.Length; i++)
                    {
                        // Objects without a Renderer are skipped without a message, so in a mixed
                        // selection only the objects that have one get the material.
                        Renderer rend = selected[i].GetComponent<Renderer>();
                        if (rend != null)
                            rend.material = Mymat;

                    }
                }

                else
                    Debug.LogWarning("First you need to select a GameObject!");
            }

            if (GUILayout.Button(new GUIContent("", Plane_icon, "Plane"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // CreatePrimitive gives the object a mesh, a renderer and a collider. Selecting it
                // lets the material and component buttons target it next.
                GameObject MyObj = GameObject.CreatePrimitive(PrimitiveType.Plane);
                Selection.activeGameObject = MyObj;
            }

            if (GUILayout.Button(new GUIContent("", Sphere_icon, "Sphere"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject MyObj = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                Selection.activeGameObject = MyObj;
            }

            if (GUILayout.Button(new GUIContent("", Cube_icon, "Cube"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject MyObj = GameObject.CreatePrimitive(PrimitiveType.Cube);
                Selection.activeGameObject = MyObj;
            }

            if (GUILayout.Button(new GUIContent("", Cylinder_icon, "Cylinder"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject MyCylinder = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
                Selection.activeGameObject = MyCylinder;
            }

            if (GUILayout.Button(new GUIContent("", Capsule_icon, "Capsule"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject MyObj = GameObject.CreatePrimitive(PrimitiveType.Capsule);
                Selection.activeGameObject = MyObj;
            }

            if (GUILayout.Button(new GUIContent("", Quad_icon, "Quad"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject MyObj = GameObject.CreatePrimitive(PrimitiveType.Quad);
                Selection.activeGameObject = MyObj;
            }

            if (GUILayout.Button(new GUIContent("", Empty_icon, "Empty Object"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // Starts with only its Transform, which makes it the usual target for the
                // component buttons below.
                GameObject MyObj = new GameObject("GameObject");
                Selection.activeGameObject = MyObj;
            }
        }

        //GAME OBJECT MENU

        showGObjects = EditorGUILayout.Foldout(showGObjects, "OBJECTS");  

		if (showGObjects)
		{ 
            if (GUILayout.Button(new GUIContent("", ReflectionProbe_ico, "Reflection Probe"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // A new object holding only a ReflectionProbe is created and selected.
                GameObject MyObj = new GameObject("Reflection Probe");
                MyObj.AddComponent<ReflectionProbe>();
                Selection.activeGameObject = MyObj;

            }

            if (GUILayout.Button(new GUIContent("", Camera_icon, "Camera"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // Builds a camera from four components added in this order: Camera, FlareLayer,
                // GUILayer and AudioListener.
                GameObject MyObj = new GameObject("Camera");
                MyObj.AddComponent<Camera>();
                MyObj.AddComponent<FlareLayer>();
                MyObj.AddComponent<GUILayer>();
                MyObj.AddComponent<AudioListener>();
                Selection.activeGameObject = MyObj;

            }

            if (GUILayout.Button(new GUIContent("", Particles_icon, "Particle System"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject MyObj = new GameObject("Particle System");
                // Rotating by -90 degrees about X turns the object's local forward (0,0,1) into
                // world up (0,1,0), so anything directed along its forward axis points upward.
                MyObj.transform.rotation = Quaternion.Euler(-90, 0, 0); 
                MyObj.AddComponent<ParticleSystem>();
                Selection.activeGameObject = MyObj;
            }
            if (GUILayout.Button(new GUIContent("", Trail_icon, "Trail Renderer"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // Adds a component to the current selection instead of creating an object. With
                // nothing selected, the click does nothing and logs nothing.
                if (Selection.activeGameObject != null)
                {
                    GameObject MyObj = Selection.activeGameObject;
                    MyObj.AddComponent<TrailRenderer>();

                }
            }
            if (GUILayout.Button(new GUIContent("", Terrain_icon, "Terrain"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
				// A new TerrainData is named and passed to CreateTerrainGameObject, which builds
				// the object around it. Unlike the other creation buttons, this one does not make
				// the new object the selection.
				TerrainData terrainData = new TerrainData();
				terrainData.name = "New Terrain";
				Terrain.CreateTerrainGameObject(terrainData);

            }
            // Follows the Trail Renderer pattern: an AudioSource is added to the active object
            // only when one exists.
            if (GUILayout.Button(new GUIContent("", ASource_icon, "Audio Source"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                if (Selection.activeGameObject != null)
                {
                    GameObject MyObj = Selection.activeGameObject;
                    MyObj.AddComponent<AudioSource>();

                }
            }
            if (GUILayout.Button(new GUIContent("", AReverb_icon, "Audio Reverb"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // Creates a standalone object for the reverb zone instead of adding it to the
                // selection.
                GameObject MyObj = new GameObject("Reverb Zone");
                MyObj.AddComponent<AudioReverbZone>();
                Selection.activeGameObject = MyObj;

            }
            if (GUILayout.Button(new GUIContent("", _3DText_icon, "3D Text"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // The TextMesh gets starting text so the new object displays something as soon as
                // it is created.
                GameObject my3DText = new GameObject("3D Text");
                my3DText.AddComponent<TextMesh>();
                my3DText.GetComponent<TextMesh>().text = "Hello Mimezo";
                Selection.activeGameObject = my3DText;

            }

            if (GUILayout.Button(new GUIContent("", Sprites_ico, "Sprites"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                // Creates an object with only a SpriteRenderer, which has no sprite assigned.
                GameObject MyObj = new GameObject("Sprite Renderer");
                MyObj.AddComponent<SpriteRenderer>();
                Selection.activeGameObject = MyObj;
            }

		}

        GUILayout.Space(Ico_S);

        //COLLIDERS MENU
        showColliders = EditorGUILayout.Foldout(showColliders, "COLLIDER");  

		// Each collider button adds to Selection.activeGameObject and ignores the click when
		// nothing is selected. Clicking twice adds a second collider of the same kind.
		if (showColliders)
		{ 

			if (GUILayout.Button(new GUIContent("", BoxCollider_icon, "Box Collider"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
			{
				if (Selection.activeGameObject != null)
				{
					GameObject MyObj = Selection.activeGameObject;
					MyObj.AddComponent<BoxCollider>();

				}
			}

			if (GUILayout.Button(new GUIContent("", SphereCollider_icon, "Sphere Collider"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
			{
				if (Selection.activeGameObject != null)
				{
					GameObject MyObj = Selection.activeGameObject;
					MyObj.AddComponent<SphereCollider>();

				}
			}

			if (GUILayout.Button(new GUIContent("", CapsuleCollider_icon, "Capsule Collider"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
			{
				if (Selection.activeGameObject != null)
				{
					GameObject MyObj = Selection.activeGameObject;
					MyObj.AddComponent<CapsuleCollider>();

				}
			}

			if (GUILayout.Button(new GUIContent("", WheelCollider_icon, "Wheel Collider"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
			{
				if (Selection.activeGameObject != null)
				{
					GameObject MyObj = Selection.activeGameObject;
					MyObj.AddComponent<WheelCollider>();

				}
			}

            if (GUILayout.Button(new GUIContent("", MeshCollider_ico, "Meshh Collider"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                if (Selection.activeGameObject != null)
                {
                    GameObject MyObj = Selection.activeGameObject;
                    MyObj.AddComponent<MeshCollider>();

                }
            }

		}


        //PHYSICS MENU
        GUILayout.Space(Ico_S);

        showPhysics = EditorGUILayout.Foldout(showPhysics, "PHYSICS");  

        if (showPhysics)
        {
            // The button call comes first, so the button is drawn on every call, and the && makes
            // the selection check count only once a click is reported. Swapping the two operands
            // would hide the button whenever nothing is selected and shift the layout.
            if (GUILayout.Button(new GUIContent("", Rigidbody_icon, "Rigidbody"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)) && Selection.activeGameObject != null)                
            {
                GameObject MyObj = Selection.activeGameObject;
                MyObj.AddComponent<Rigidbody>();
            }

            if (GUILayout.Button(new GUIContent("", Cloth_icon, "Cloth"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)) && Selection.activeGameObject != null)                
            {
                GameObject MyObj = Selection.activeGameObject;
                // Any MeshRenderer on the selected object is fetched and destroyed immediately,
                // not at the end of the frame, so it is already gone when Cloth is added in the
                // same click.
                var mesh = MyObj.GetComponent<MeshRenderer>();
                DestroyImmediate(mesh);
                MyObj.AddComponent<Cloth>();
            }

            // Wind zones are created as new selected objects, unlike the other physics buttons,
            // which add to the selection.
            if (GUILayout.Button(new GUIContent("", WindZone_icon, "Wind Zone"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)))
            {
                GameObject MyObj = new GameObject("WindZone");
                MyObj.AddComponent<WindZone>();
                Selection.activeGameObject = MyObj;
            }

            if (GUILayout.Button(new GUIContent("", ConstantForce_icon, "Constant Force"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)) && Selection.activeGameObject != null)
            {
                GameObject MyObj = Selection.activeGameObject;
                MyObj.AddComponent<ConstantForce>();
            }

            // Each joint button adds only the joint to the selected object and does not set a
            // connected body.
            if (GUILayout.Button(new GUIContent("", HingeJoint_icon, "Hinge Joint"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)) && Selection.activeGameObject != null)
            {
                GameObject MyObj = Selection.activeGameObject;
                MyObj.AddComponent<HingeJoint>();
            }
            if (GUILayout.Button(new GUIContent("", FixedJoint_icon, "Fixed Joint"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)) && Selection.activeGameObject != null)
            {
                GameObject MyObj = Selection.activeGameObject;
                MyObj.AddComponent<FixedJoint>();
            }
            if (GUILayout.Button(new GUIContent("", SpringJoint_icon, "Spring Joint"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)) && Selection.activeGameObject != null)
            {
                GameObject MyObj = Selection.activeGameObject;
                MyObj.AddComponent<SpringJoint>();
            }
            if (GUILayout.Button(new GUIContent("", CharacterJoint_icon, "Character Joint"), GUILayout.Width(Ico_W), GUILayout.Height(Ico_H)) && Selection.activeGameObject != null)
            {
                GameObject MyObj = Selection.activeGameObject;
                MyObj.AddComponent<CharacterJoint>();
            }

        }

		// Must close in reverse order of the BeginScrollView and BeginVertical calls at the top;
		// otherwise the GUI layout groups are left unbalanced.
		EditorGUILayout.EndVertical();
        EditorGUILayout.EndScrollView();
	}
}
