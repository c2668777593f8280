/*
 * Connects the main window's controls to the shared GMToolkit.Instance state: renaming and saving
 * animation items, editing the Direct3D lights and background models of the scene, generating a
 * sample dungeon room, editing temporary materials, loading models and refreshing the title,
 * status bar and undo history. Every combo box here is rebuilt from its backing list so that a
 * combo index equals the list index, and edits write back by that index. After changing a list,
 * its combo is rebuilt before anything reads the selection again. Light and material handlers
 * clear and disable their form controls before filling them, so change events raised while filling
 * do not save half-filled data.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grim3d;
using SlimDX;
using SlimDX.Direct3D9;
using GMTControls;

namespace GrimrockModelToolkit
{
	public partial class Main : Form
	{
        /// <summary>
        /// Renames the node that the selected animation item drives. The combo's entry 0 is not an
        /// animation item, so index 0 or lower is rejected and item k is read from Items[k - 1].
        /// </summary>
        private void buttonAnimItemSaveName_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null || comboBoxCurrentAnimItems.SelectedIndex <= 0)
            {
                MessageBox.Show("No animated loaded or no valid animation item selected.");
                return;
            }

            if (string.IsNullOrEmpty(textBoxAnimItemName.Text))
            {
                MessageBox.Show("You must enter a name for this animation item.");
                return;
            }

            // The new name is looked up among the loaded model's node names. With no model loaded,
            // found stays false and the user is asked to confirm. A name that matches no node is
            // kept only if the user agrees.
            string newName = textBoxAnimItemName.Text;
            bool found = false;
            if (GMToolkit.Instance.LoadedModel != null)
            {
                foreach (GrimModelNode node in GMToolkit.Instance.LoadedModel.Nodes)
                {
                    if (node.Name == newName)
                    {
                        found = true;
                        break;
                    }
                }
            }

            if (!found)
            {
                if (MessageBox.Show("No node found in loaded model with this name, are you sure you want to use this name?", "Are you sure?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            // Example: choosing the third combo entry (index 2) renames Items[1].
            int currentAnimItem = comboBoxCurrentAnimItems.SelectedIndex - 1;
            GrimAnimationItem animItem = GMToolkit.Instance.LoadedAnimation.Items[currentAnimItem];
            animItem.NodeName = newName;



            // The combo is rebuilt so its labels show the new node name.
            PopulateAnimationItemsComboBox();
        }

        private void buttonSaveAnim_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.LoadedAnimation == null)
            {
                MessageBox.Show("You do not have an animation currently selected.");
                return;
            }

            // The dialog is created fresh on each click, so its starting folder comes only from
            // the settings checked below.
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // The starting folder is chosen in this order: the folder of the last save, then
            // DungeonPath, then the animation's own folder.
            if (!string.IsNullOrWhiteSpace(Properties.Settings.Default.LastAnimSaveFilePath))
            {
                saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(Properties.Settings.Default.LastAnimSaveFilePath);
            }
            else if (!string.IsNullOrWhiteSpace(Properties.Settings.Default.DungeonPath))
            {
                saveFileDialog.InitialDirectory = Properties.Settings.Default.DungeonPath;
            }
            else
            {
                // Used only when neither setting is filled, so the first save of an animation
                // starts beside the file it was loaded from.
                saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(GMToolkit.Instance.LoadedAnimation.OriginalFilePath);
            }

            saveFileDialog.Filter = "Grimrock Animation|*.animation";
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.AddExtension = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    GMToolkit.Instance.LoadedAnimation.WriteToPath(saveFileDialog.FileName);

                    // The path is remembered only after WriteToPath succeeds. A failed write shows
                    // the exception message and leaves the setting unchanged.
                    Properties.Settings.Default.LastAnimSaveFilePath = saveFileDialog.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Rebuilds both light combos from the scene. The selected-light combo gets one entry per
        /// light, in list order, so its index addresses Scene.Lights directly. Labels count from 1:
        /// a point light followed by a spot light gives "Light 1: Point" and "Light 2: Spot".
        /// </summary>
        public void PopulateLightComboBox()
        {
            // The selection is cleared before the items, so no index is left pointing at a light
            // that may no longer exist.
            comboBoxSelectedLight.SelectedIndex = -1;
            comboBoxSelectedLight.Items.Clear();

            comboBoxLightType.SelectedIndex = -1;
            comboBoxLightType.Items.Clear();

            // With no scene, both combos stay empty, including the type combo.
            if (GMToolkit.Instance.DXManager.Scene == null)
            {
                return;
            }

            int i = 1;
            String item;

            foreach (Light light in GMToolkit.Instance.DXManager.Scene.Lights)
            {
                item = string.Format("Light {0}: ", i);

                if (light.Type == SlimDX.Direct3D9.LightType.Directional)
                {
                    item += "Directional";
                }
                else if (light.Type == SlimDX.Direct3D9.LightType.Point)
                {
                    item += "Point";
                }
                else if (light.Type == SlimDX.Direct3D9.LightType.Spot)
                {
                    item += "Spot";
                }

                // A light whose type is none of the three gets a label with nothing after the
                // colon.
                comboBoxSelectedLight.Items.Add(item);

                i++;
            }


            // This order is a contract: PopulateLightForm and SaveLightData map index 0, 1 and 2
            // to Directional, Point and Spot.
            comboBoxLightType.Items.Add("Directional");
            comboBoxLightType.Items.Add("Point");
            comboBoxLightType.Items.Add("Spot");
        }

        private void comboBoxSelectedLight_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateLightForm();
        }

        /// <summary>
        /// Shared by the light text boxes and vector controls. Checking Enabled lets
        /// PopulateLightForm fill them while they are disabled without writing back to the light.
        /// </summary>
        private void lightForm_ComponentTextChanged(object sender, EventArgs e)
        {
            if (((Control)sender).Enabled)
            {
                SaveLightData();
            }
        }

        private void comboBoxLightType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((Control)sender).Enabled)
            {
                SaveLightData();
            }
        }

        /// <summary>
        /// The new light is appended and then selected, which raises the selection change and shows
        /// its values in the form.
        /// </summary>
        private void buttonLightAdd_Click(object sender, EventArgs e)
        {
            if (GMToolkit.Instance.DXManager.Scene.Lights.Count >= GrimrockModelToolkit.DXScene.MAX_LIGHTS)
            {
                MessageBox.Show("The Grimrock Model Toolkit supports a maximum of 8 lights in the scene.", "Too Many Lights", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Defaults: a white point light at (1, 1, 1) with range 5 and black specular, so it
            // adds no highlights until edited.
            Light newLight = new Light()
            {
                Type = LightType.Point,
                Position = new Vector3(1.0f, 1.0f, 1.0f),
                Range = 5.0f,
                Attenuation0 = 0.01f,
                Attenuation1 = 0.05f,
                Attenuation2 = 0.12f,
                Ambient = new SlimDX.Color4(System.Drawing.Color.White),
                Diffuse = new SlimDX.Color4(System.Drawing.Color.White),
                Specular = new SlimDX.Color4(System.Drawing.Color.Black),
            };

            GMToolkit.Instance.DXManager.Scene.Lights.Add(newLight);
            PopulateLightComboBox();

            // The last combo entry is the light just added, since the combo is rebuilt in list
            // order.
            comboBoxSelectedLight.SelectedIndex = comboBoxSelectedLight.Items.Count - 1;
        }

        private void buttonLightRemove_Click(object sender, EventArgs e)
        {
            if (comboBoxSelectedLight.SelectedIndex < 0)
            {
                MessageBox.Show("You must select a light to remove before using the remove light feature.", "No Light Selected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The combo index equals the list index. Rebuilding afterwards clears the selection,
            // so no light stays selected after a removal.
            GMToolkit.Instance.DXManager.Scene.Lights.RemoveAt(comboBoxSelectedLight.SelectedIndex);
            PopulateLightComboBox();
        }

        /// <summary>
        /// Runs only for enabled panels, meaning only when a light is selected. SaveLightData runs
        /// whether or not the colour dialog was accepted; after a cancel it rewrites the light from
        /// the unchanged form.
        /// </summary>
        private void lightForm_ColorPanelClicked(object sender, MouseEventArgs e)
        {
            if (((Control)sender).Enabled)
            {
                ColorDialog dialog = new ColorDialog();
                dialog.Color = ((Panel)sender).BackColor;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ((Panel)sender).BackColor = dialog.Color;
                }

                SaveLightData();
            }
        }

        /// <summary>
        /// Disables every light control first, then fills them, then enables them again only when a
        /// light is selected. Setting Text and SelectedIndex raises the change handlers. Because
        /// those handlers save only when their sender is enabled, the partly filled form is not
        /// written into the light.
        /// </summary>
        private void PopulateLightForm()
        {
            bool boolIsEdittable = false;

            // set light form control enabled state to false
            comboBoxLightType.Enabled = boolIsEdittable;
            grimVec3LightPos.Enabled = boolIsEdittable;
            grimVec3LightDir.Enabled = boolIsEdittable;
            textBoxLightAttenuation0.Enabled = boolIsEdittable;
            textBoxLightAttenuation1.Enabled = boolIsEdittable;
            textBoxLightAttenuation2.Enabled = boolIsEdittable;
            textBoxLightFalloff.Enabled = boolIsEdittable;
            textBoxLightPhi.Enabled = boolIsEdittable;
            textBoxLightRange.Enabled = boolIsEdittable;
            textBoxLightTheta.Enabled = boolIsEdittable;

            panelLightAmbientColor.Enabled = boolIsEdittable;
            panelLightDiffuseColor.Enabled = boolIsEdittable;
            panelLightSpecularColor.Enabled = boolIsEdittable;

            // With no light selected, the controls stay disabled and keep whatever values they
            // showed before.
            if (comboBoxSelectedLight.SelectedIndex >= 0)
            {
                boolIsEdittable = true;
            }

            if (boolIsEdittable)
            {
                Light currentLight = GMToolkit.Instance.DXManager.Scene.Lights[comboBoxSelectedLight.SelectedIndex];

                if (currentLight.Type == LightType.Directional)
                {
                    comboBoxLightType.SelectedIndex = 0;
                }
                else if (currentLight.Type == LightType.Point)
                {
                    comboBoxLightType.SelectedIndex = 1;
                }
                else
                {
                    // Any type other than Directional or Point is shown as Spot.
                    comboBoxLightType.SelectedIndex = 2;
                }

                grimVec3LightPos.Value = DXUtils.Vector3ToGrimVec3(currentLight.Position);
                grimVec3LightDir.Value = DXUtils.Vector3ToGrimVec3(currentLight.Direction);
                // Three decimal places: an attenuation of 0.01 shows as "0.010".
                textBoxLightAttenuation0.Text = String.Format("{0:0.000}", currentLight.Attenuation0);
                textBoxLightAttenuation1.Text = String.Format("{0:0.000}", currentLight.Attenuation1);
                textBoxLightAttenuation2.Text = String.Format("{0:0.000}", currentLight.Attenuation2);
                textBoxLightFalloff.Text = String.Format("{0:0.000}", currentLight.Falloff);
                textBoxLightPhi.Text = String.Format("{0:0.000}", currentLight.Phi);
                textBoxLightRange.Text = String.Format("{0:0.000}", currentLight.Range);
                textBoxLightTheta.Text = String.Format("{0:0.000}", currentLight.Theta);
                panelLightAmbientColor.BackColor = currentLight.Ambient.ToColor();
                panelLightDiffuseColor.BackColor = currentLight.Diffuse.ToColor();
                panelLightSpecularColor.BackColor = currentLight.Specular.ToColor();

                comboBoxLightType.Enabled = boolIsEdittable;
                grimVec3LightPos.Enabled = boolIsEdittable;
                grimVec3LightDir.Enabled = boolIsEdittable;
                textBoxLightAttenuation0.Enabled = boolIsEdittable;
                textBoxLightAttenuation1.Enabled = boolIsEdittable;
                textBoxLightAttenuation2.Enabled = boolIsEdittable;
                textBoxLightFalloff.Enabled = boolIsEdittable;
                textBoxLightPhi.Enabled = boolIsEdittable;
                textBoxLightRange.Enabled = boolIsEdittable;
                textBoxLightTheta.Enabled = boolIsEdittable;

                panelLightAmbientColor.Enabled = boolIsEdittable;
                panelLightDiffuseColor.Enabled = boolIsEdittable;
                panelLightSpecularColor.Enabled = boolIsEdittable;
            }
        }

        /// <summary>
        /// Copies the whole form into the selected light. SlimDX's Light is a value type, so the
        /// edited copy has to be stored back into the list at the end.
        /// </summary>
        private void SaveLightData()
        {
            if (comboBoxSelectedLight.SelectedIndex >= 0)
            {
                Light currentLight = GMToolkit.Instance.DXManager.Scene.Lights[comboBoxSelectedLight.SelectedIndex];

                if (comboBoxLightType.SelectedIndex == 0)
                {
                    currentLight.Type = LightType.Directional;
                }
                else if (comboBoxLightType.SelectedIndex == 1)
                {
                    currentLight.Type = LightType.Point;
                }
                else
                {
                    currentLight.Type = LightType.Spot;
                }

                currentLight.Position = DXUtils.GrimVec3ToVector3(grimVec3LightPos.Value);
                currentLight.Direction = DXUtils.GrimVec3ToVector3(grimVec3LightDir.Value);

                float newValue;

                // Text that does not parse as a float in the current culture leaves that field
                // unchanged. For example, typing "abc" into the range box keeps the previous
                // range.
                if (Single.TryParse(textBoxLightAttenuation0.Text, out newValue))
                {
                    currentLight.Attenuation0 = newValue;
                }

                if (Single.TryParse(textBoxLightAttenuation1.Text, out newValue))
                {
                    currentLight.Attenuation1 = newValue;
                }

                if (Single.TryParse(textBoxLightAttenuation2.Text, out newValue))
                {
                    currentLight.Attenuation2 = newValue;
                }

                if (Single.TryParse(textBoxLightFalloff.Text, out newValue))
                {
                    currentLight.Falloff = newValue;
                }

                if (Single.TryParse(textBoxLightPhi.Text, out newValue))
                {
                    currentLight.Phi = newValue;
                }

                if (Single.TryParse(textBoxLightRange.Text, out newValue))
                {
                    currentLight.Range = newValue;
                }

                if (Single.TryParse(textBoxLightTheta.Text, out newValue))
                {
                    currentLight.Theta = newValue;
                }

                currentLight.Ambient = new SlimDX.Color4(panelLightAmbientColor.BackColor);
                currentLight.Diffuse = new SlimDX.Color4(panelLightDiffuseColor.BackColor);
                currentLight.Specular = new SlimDX.Color4(panelLightSpecularColor.BackColor);

                // Without this store back into the list, the edits would stay in the local copy
                // and never reach the scene.
                GMToolkit.Instance.DXManager.Scene.Lights[comboBoxSelectedLight.SelectedIndex] = currentLight;
            }
        }

        /// <summary>
        /// Labels are zero-based, such as "0: dungeon_floor_01", and each index equals the scene's
        /// background model index used by the delete and transform handlers.
        /// </summary>
        private void RepopulateBackgroundModelsComboBox()
        {
            comboBoxBackgroundModels.SelectedIndex = -1;
            comboBoxBackgroundModels.Items.Clear();

            if (GMToolkit.Instance.DXManager.Scene.BackgroundModelCount() > 0)
            {
                for (int i = 0; i < GMToolkit.Instance.DXManager.Scene.BackgroundModelCount(); i++)
                {
                    DXModel dxModel = GMToolkit.Instance.DXManager.Scene.BackgroundModelAtIndex(i);

                    comboBoxBackgroundModels.Items.Add(String.Format("{0}: {1}", i, dxModel.Name));
                }
            }
        }

        /// <summary>
        /// LoadModel logs and returns null on its own failures. The combo is rebuilt even when the
        /// dialog is cancelled.
        /// </summary>
        private void buttonBGModelAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select Grimrock Model File";
            dialog.Filter = "Grimrock Model|*.model";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    LoadModel(dialog.FileName, true);
                }
                catch (Exception ex)
                {
                    Grim3d.Logger.Instance.Error("Failed to load Grimrock Model file with error: " + ex.Message);
                }
            }

            RepopulateBackgroundModelsComboBox();
        }

        private void buttonBGModelsClear_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.ClearBackgroundModels();
            RepopulateBackgroundModelsComboBox();
        }

        /// <summary>
        /// Deletes by combo index, which matches the scene index. The rebuild then clears the
        /// selection.
        /// </summary>
        private void buttonBGModelDelete_Click(object sender, EventArgs e)
        {
            if (comboBoxBackgroundModels.SelectedIndex > -1)
            {
                GMToolkit.Instance.RemoveBackgroundModelAtIndex(comboBoxBackgroundModels.SelectedIndex);
                RepopulateBackgroundModelsComboBox();
            }
        }

        /// <summary>
        /// Disables the transform controls first, so they stay disabled when nothing valid is
        /// selected.
        /// </summary>
        private void comboBoxBackgroundModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            grimVec3BGModelPosition.Enabled = false;
            grimVec3BGModelRotation.Enabled = false;
            if (comboBoxBackgroundModels.SelectedIndex < 0)
            {
                return;
            }

            DXModel selectedBGModel = GMToolkit.Instance.DXManager.Scene.BackgroundModelAtIndex(comboBoxBackgroundModels.SelectedIndex);
            if (selectedBGModel == null)
            {
                return;
            }

            grimVec3BGModelPosition.Enabled = true;
            grimVec3BGModelRotation.Enabled = true;
            grimVec3BGModelPosition.Value = new GrimVec3(selectedBGModel.Position.X, selectedBGModel.Position.Y, selectedBGModel.Position.Z);
            // Rotation is kept in radians on the model and shown in degrees. A Y rotation of pi/2
            // displays as 90.
            grimVec3BGModelRotation.Value = new GrimVec3(DXUtils.RadToDeg(selectedBGModel.Rotation.X), DXUtils.RadToDeg(selectedBGModel.Rotation.Y), DXUtils.RadToDeg(selectedBGModel.Rotation.Z));
        }

        /// <summary>
        /// Writes the control's value straight to the selected model. If the lookup returns null,
        /// nothing changes.
        /// </summary>
        private void grimVec3BGModelPosition_ValueChangedEvent(object sender, EventArgs e)
        {
            DXModel selectedBGModel = GMToolkit.Instance.DXManager.Scene.BackgroundModelAtIndex(comboBoxBackgroundModels.SelectedIndex);
            if (selectedBGModel == null)
            {
                return;
            }

            selectedBGModel.Position = DXUtils.GrimVec3ToVector3(grimVec3BGModelPosition.Value);
        }

        /// <summary>
        /// Converts the degrees shown back to radians. For example, 180 becomes pi.
        /// </summary>
        private void grimVec3BGModelRotation_ValueChangedEvent(object sender, EventArgs e)
        {
            DXModel selectedBGModel = GMToolkit.Instance.DXManager.Scene.BackgroundModelAtIndex(comboBoxBackgroundModels.SelectedIndex);
            if (selectedBGModel == null)
            {
                return;
            }

            GrimVec3 value = grimVec3BGModelRotation.Value;
            selectedBGModel.Rotation = new Vector3(DXUtils.DegToRad(value.X), DXUtils.DegToRad(value.Y), DXUtils.DegToRad(value.Z));
        }

        /// <summary>
        /// Builds a 3 by 3 room of floor tiles with walls around its edge from the asset pack's
        /// dungeon models. Each tile is 3 units, centred on -3, 0 and 3 along X and Z.
        /// </summary>
        private void buttonBGModelsAddRoom_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(GrimrockModelToolkit.Properties.Settings.Default.AssetPackPath) || !System.IO.Directory.Exists(GrimrockModelToolkit.Properties.Settings.Default.AssetPackPath))
            {
                System.Windows.Forms.MessageBox.Show("You must set the asset path in your settings in order to load a dungeon room from the asset pack.");
                return;
            }

            // The check is "over 20", so a scene with exactly 20 background models still proceeds.
            // One room adds 21 models: 9 floors and 12 walls, with two walls at each corner cell.
            if (GMToolkit.Instance.DXManager.Scene.BackgroundModelCount() > 20)
            {
                MessageBox.Show("There are already over 20 background items in the scene, please remove some or clear the scene first.");
                return;
            }

            string assetsPath = GrimrockModelToolkit.Properties.Settings.Default.AssetPackPath;
            DXScene scene = GMToolkit.Instance.DXManager.Scene;

            Random rand = new Random();

            for (int x = 0; x < 3; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    GrimModel floorModel;

                    // LoadModel returns null on failure, so a missing file skips placing that
                    // piece and the loop goes on.
                    floorModel = LoadModel(System.IO.Path.Combine(assetsPath, @"models\env\dungeon_floor_01.model"), true);

                    if (floorModel != null)
                    {
                        // The model just loaded is fetched as the last background entry, so this
                        // lookup must directly follow its LoadModel call.
                        DXModel floorDXModel = scene.BackgroundModelAtIndex(scene.BackgroundModelCount() - 1);
                        floorDXModel.Position = new Vector3((x - 1) * 3.0f, 0.0f, (y - 1) * 3.0f);

                        // rand.Next(0, 3) yields 0, 1 or 2, so floors are turned by 0, 90 or 180
                        // degrees about Y.
                        floorDXModel.Rotation = new Vector3(0.0f, DXUtils.DegToRad(rand.Next(0, 3) * 90.0f), 0.0f);
                    }

                    if (x == 0 || x == 2)
                    {
                        GrimModel wallModel = LoadModel(System.IO.Path.Combine(assetsPath, @"models\env\dungeon_wall_01.model"), true);

                        if (wallModel != null)
                        {
                            DXModel wallDXModel = scene.BackgroundModelAtIndex(scene.BackgroundModelCount() - 1);

                            // The edge cells sit at X = -3 or 3. Adding another 1.5 places the
                            // wall on the tile's outer border, at -4.5 or 4.5.
                            wallDXModel.Position = new Vector3((x - 1) * 3.0f + (x - 1) * 1.5f, 0.0f, (y - 1) * 3.0f);

                            if (x == 0)
                            {
                                // The left wall is turned 270 degrees and the right wall 90, so
                                // each faces along the X axis from its side.
                                wallDXModel.Rotation = new Vector3(0.0f, DXUtils.DegToRad(270.0f), 0.0f);
                            }
                            else if (x == 2)
                            {
                                wallDXModel.Rotation = new Vector3(0.0f, DXUtils.DegToRad(90.0f), 0.0f);
                            }
                        }
                    }

                    if (y == 0 || y == 2)
                    {
                        GrimModel wallModel = LoadModel(System.IO.Path.Combine(assetsPath, @"models\env\dungeon_wall_01.model"), true);

                        if (wallModel != null)
                        {
                            DXModel wallDXModel = scene.BackgroundModelAtIndex(scene.BackgroundModelCount() - 1);

                            // Same placement along Z: cells y = 0 and y = 2 put walls at Z = -4.5
                            // and 4.5, turned 180 and 0 degrees.
                            wallDXModel.Position = new Vector3((x - 1) * 3.0f, 0.0f, (y - 1) * 3.0f + (y - 1) * 1.5f);

                            if (y == 0)
                            {
                                wallDXModel.Rotation = new Vector3(0.0f, DXUtils.DegToRad(180.0f), 0.0f);
                            }
                            else if (y == 2)
                            {
                                wallDXModel.Rotation = new Vector3(0.0f, DXUtils.DegToRad(0.0f), 0.0f);
                            }
                        }
                    }
                }
            }

            RepopulateBackgroundModelsComboBox();
        }

        /// <summary>
        /// Combo index i shows TempMaterials[i], which the material handlers rely on for their
        /// lookups.
        /// </summary>
        public void RefreshTempMaterialList()
        {
            comboBoxMtlList.Items.Clear();
            for (int i = 0; i < GMToolkit.Instance.TempMaterials.Count; i++)
            {
                GrimMaterial mtl = GMToolkit.Instance.TempMaterials[i];
                comboBoxMtlList.Items.Add(mtl.Name);
            }
        }

        /// <summary>
        /// Clears and disables the editors first, so an empty or out-of-range selection leaves them
        /// blank and locked.
        /// </summary>
        private void comboBoxMtlList_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxMtlName.Text = "";
            textBoxMtlDiffuse.Text = "";
            textBoxMtlName.Enabled = false;
            textBoxMtlDiffuse.Enabled = false;
            if (comboBoxMtlList.SelectedIndex <= -1 || comboBoxMtlList.SelectedIndex >= GMToolkit.Instance.TempMaterials.Count)
            {
                return;
            }

            GrimMaterial material = GMToolkit.Instance.TempMaterials[comboBoxMtlList.SelectedIndex];

            textBoxMtlName.Text = material.Name;
            textBoxMtlDiffuse.Text = material.DiffuseMap;
            textBoxMtlName.Enabled = true;
            textBoxMtlDiffuse.Enabled = true;
        }

        /// <summary>
        /// The new material is selected but not applied: ReloadMaterials runs only once Update,
        /// Remove, Clear or Browse is used.
        /// </summary>
        private void buttonMtlAdd_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.TempMaterials.Add(new GrimMaterial("New Material"));
            this.RefreshTempMaterialList();

            comboBoxMtlList.SelectedIndex = comboBoxMtlList.Items.Count - 1;
        }

        private void buttonMtlRemove_Click(object sender, EventArgs e)
        {
            if (comboBoxMtlList.SelectedIndex > -1)
            {
                // Materials are reloaded after removal so models no longer draw with the removed
                // material.
                GMToolkit.Instance.TempMaterials.RemoveAt(comboBoxMtlList.SelectedIndex);
                this.RefreshTempMaterialList();
                ReloadMaterials();
            }
        }

        private void buttonMtlClear_Click(object sender, EventArgs e)
        {
            GMToolkit.Instance.TempMaterials.Clear();
            this.RefreshTempMaterialList();
            ReloadMaterials();
        }

        /// <summary>
        /// The chosen file only fills the text box. The material's DiffuseMap changes when Update
        /// is pressed, so the reload here still uses the old map.
        /// </summary>
        private void buttonMtlDiffuseBrowse_Click(object sender, EventArgs e)
        {
            if (comboBoxMtlList.SelectedIndex < 0 || comboBoxMtlList.SelectedIndex >= GMToolkit.Instance.TempMaterials.Count)
            {
                return;
            }

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "All Supported Image Types|*.*|DDS Texture|*.dds|PNG Image|*.png|JPEG Image|*.jpg";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBoxMtlDiffuse.Text = dialog.FileName;
            }

            ReloadMaterials();
        }

        private void buttonMtlUpdate_Click(object sender, EventArgs e)
        {
            if (comboBoxMtlList.SelectedIndex < 0 || comboBoxMtlList.SelectedIndex >= GMToolkit.Instance.TempMaterials.Count)
            {
                return;
            }

            // Both text boxes are copied without checks, so an empty name or path is stored as it
            // stands.
            GrimMaterial mtl = GMToolkit.Instance.TempMaterials[comboBoxMtlList.SelectedIndex];

            mtl.Name = textBoxMtlName.Text;
            mtl.DiffuseMap = textBoxMtlDiffuse.Text;

            ReloadMaterials();
        }

        /// <summary>
        /// Wraps GMToolkit's loader. Any exception is logged and turned into a null return, which
        /// the callers here check.
        /// </summary>
        public Grim3d.GrimModel LoadModel(string filePath, bool isBackgroundModel = false)
        {
            GrimModel model = null;
            try
            {
                model = GMToolkit.Instance.LoadModel(filePath, isBackgroundModel);

                // Background models leave the main model's panels, camera and title untouched.
                if (!isBackgroundModel)
                {
                    RefreshLoadedModel();
                }
                // Whenever the animation combo has entries, the first one is selected after each
                // load.
                if (comboBoxCurrentAnimation.Items.Count > 0)
                {
                    comboBoxCurrentAnimation.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Grim3d.Logger.Instance.Error(ex.Message);
                return null;
            }

            return model;
        }

        /// <summary>
        /// Resyncs the UI with GMToolkit.Instance.LoadedModel. Undo, redo and revert pass false so
        /// the camera keeps its place.
        /// </summary>
        public void RefreshLoadedModel(bool resetCamera = true)
        {
            if (resetCamera)
            {
                mDirectXView.ResetCamera();
            }

            this.ResetModelDataPanel();

            // The node transform dialog is given the current model before it reloads, so it does
            // not keep showing nodes of a replaced model.
            editNodeTransformDialog.LoadedGrimModel = GMToolkit.Instance.LoadedModel;
            editNodeTransformDialog.ReloadModel();

            RefreshStatusBar();
            RefreshWindowTitle();
        }

        public void RefreshWindowTitle()
        {
            string defaultTitle = "Grimrock Model Toolkit (" + Application.ProductVersion + ")";



            if (!string.IsNullOrWhiteSpace(GMToolkit.Instance.LoadedFilePath))
            {
                // Example: a loaded path ending in "sword.model" gives "sword.model - Grimrock
                // Model Toolkit (version)".
                this.Text = System.IO.Path.GetFileName(GMToolkit.Instance.LoadedFilePath) + " - " + defaultTitle;
            }
            else
            {
                this.Text = defaultTitle;
            }
        }

        /*
         * Helper method to update the status bar based upon available information.
         */
        public void RefreshStatusBar()
        {
            if (string.IsNullOrWhiteSpace(Properties.Settings.Default.AssetPackPath))
            {
                toolStripStatusLabelAssetPack.Text = "Asset Pack Not Found (Click Here)";
                toolStripStatusLabelAssetPack.ForeColor = Color.DarkRed;
            }
            else
            {
                // A path that is set but names a missing folder is reported the same way as an
                // empty one.
                if(!System.IO.Directory.Exists(Properties.Settings.Default.AssetPackPath))
                {
                    toolStripStatusLabelAssetPack.Text = "Asset Pack Not Found (Click Here)";
                    toolStripStatusLabelAssetPack.ForeColor = Color.DarkRed;
                    return;
                }

                toolStripStatusLabelAssetPack.Text = "Asset Pack OK";
                toolStripStatusLabelAssetPack.ForeColor = Color.Black;
            }
        }

		 /// <summary>
		 /// The settings dialog is modal, so the status bar is refreshed only after it closes,
		 /// picking up any new asset pack path.
		 /// </summary>
		 private void toolStripStatusLabelAssetPack_Click(object sender, EventArgs e)
		{
			using (SettingsForm settingsForm = new SettingsForm())
			{
				settingsForm.ShowDialog();
			}
			this.RefreshStatusBar();
		}

        /* 
         * Method resets and reloads the materials combo box
         */
        private void ReloadMaterials()
        {
            // The toolkit reloads its materials before the model data list is rebuilt from them.
            GMToolkit.Instance.ReloadMaterials();
            this.ReloadModelDataMaterialList();
        }

        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Steps back one entry. A null result means no earlier state exists and the loaded
            // model stays as it is.
            GrimModel undoModel = GMToolkit.Instance.UndoManager.Undo(1);
            if (undoModel != null)
            {
                GMToolkit.Instance.SetLoadedModel(undoModel);
                this.RefreshLoadedModel(false);
                this.RefreshStatusBar();
            }
            else
            {
                MessageBox.Show("No more undo items exist.", "No More Undo Items", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Steps forward one entry. A null result means there is nothing to redo.
            GrimModel redoModel = GMToolkit.Instance.UndoManager.Redo(1);
            if (redoModel != null)
            {
                GMToolkit.Instance.SetLoadedModel(redoModel);
                this.RefreshLoadedModel(false);
                this.RefreshStatusBar();
            }
            else
            {
                MessageBox.Show("No more redo items exist.", "No More Redo Items", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void revertToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Reverting to the last loaded file will discard all changes you have made since.", "Are you sure?", MessageBoxButtons.YesNo);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // Runs only after the user confirms. If the undo manager returns null, the current
                // model is kept.
                GrimModel revertedModel = GMToolkit.Instance.UndoManager.RevertToLoadedItem();

                if (revertedModel != null)
                {
                    GMToolkit.Instance.SetLoadedModel(revertedModel);
                    this.RefreshLoadedModel(false);
                    this.RefreshStatusBar();
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose, not from a
        /// finalizer, then lets the Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
