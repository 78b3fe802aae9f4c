using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class combinematerials : MonoBehaviour
{
    public int f;

    public int i;

    public int clear;

    public Color[] pix;

    public Mesh oldMesh;

    public Mesh newMesh;

    public Texture2D tex;

    /// <summary>
    /// Only the textures named mural1_1 and mural2_1 reset a stored slot; any other name changes
    /// nothing.
    /// </summary>
    public virtual void clearmural(Texture2D texture)
	{
		if (texture.name == "mural1_1")
		{
			Globals.loaddata["c1_cartexture1"] = "http://www.carshow.example/blank.png";
			Globals.carsavedata.c1_cartexture1 = ((string)Globals.loaddata["c1_cartexture1"]);
			// Colors and upgrades are kept decrypted in memory but saved encrypted. They must be
			// encrypted right before Save and decrypted right after, in that order, or the
			// in-memory values are left encrypted.
			Globals.carsavedata.c1_carcolors = GetComponent<SaveGame>().encryptString(Globals.carsavedata.c1_carcolors, 1);
			Globals.carsavedata.c1_carupgrades = GetComponent<SaveGame>().encryptString(Globals.carsavedata.c1_carupgrades, 1);
			GetComponent<SaveGame>().Save("Car" + Globals.carnum + ".xml", Globals.carsavedata);
			Globals.carsavedata.c1_carcolors = GetComponent<SaveGame>().decryptString(Globals.carsavedata.c1_carcolors);
			Globals.carsavedata.c1_carupgrades = GetComponent<SaveGame>().decryptString(Globals.carsavedata.c1_carupgrades);
		}
		if (texture.name == "mural2_1")
		{
			Globals.loaddata["c1_cartexture2"] = "http://www.carshow.example/blank.png";
			Globals.carsavedata.c1_cartexture2 = ((string)Globals.loaddata["c1_cartexture2"]);
			Globals.carsavedata.c1_carcolors = GetComponent<SaveGame>().encryptString(Globals.carsavedata.c1_carcolors, 1);
			Globals.carsavedata.c1_carupgrades = GetComponent<SaveGame>().encryptString(Globals.carsavedata.c1_carupgrades, 1);
			GetComponent<SaveGame>().Save("Car" + Globals.carnum + ".xml", Globals.carsavedata);
			Globals.carsavedata.c1_carcolors = GetComponent<SaveGame>().decryptString(Globals.carsavedata.c1_carcolors);
			Globals.carsavedata.c1_carupgrades = GetComponent<SaveGame>().decryptString(Globals.carsavedata.c1_carupgrades);
		}
	}

    public virtual void materialcombine(GameObject obj)
	{
		oldMesh = obj.GetComponent<MeshFilter>().mesh;
		// newMesh and oldMesh refer to the same Mesh, so every SetTriangles edits the mesh in
		// place. After a merge, GetTriangles(f) already returns the combined list, so later
		// matches for the same f keep adding to it.
		newMesh = oldMesh;
		newMesh.subMeshCount = oldMesh.subMeshCount;
		Material[] mats = new Material[oldMesh.subMeshCount];
		// Renderer.materials returns a new array, so the array has to be assigned back at the end
		// for the nulled slots to take effect.
		mats = obj.renderer.materials;
		for (f = 0; f < oldMesh.subMeshCount; f++)
		{
			if (mats[f] != null)
			{
				if (mats[f].shader == Shader.Find("FENVODOR/Reflective/Diffuse"))
				{
					tex = mats[f].GetTexture("_MuralTex") as Texture2D;
					if (tex == null)
					{
						mats[f].shader = Shader.Find("FENVODOR/Reflective/DiffuseNM");
						mats[f].SetTexture("_MuralTex", null);
					}
					else
					{
						// A mural counts as clear only if every pixel has alpha 0. For example, a
						// 4x4 texture with one pixel at alpha 0.1 keeps its mural. Unity's
						// GetPixels throws on a texture that is not readable.
						pix = tex.GetPixels(0, 0, tex.width, tex.height);
						clear = 1;
						for (i = 0; i < pix.Length; i++)
						{
							if (pix[i].a != 0)
							{
								clear = 0;
							}
						}
						// A missing or fully transparent mural moves the material to the matching
						// NM shader and drops _MuralTex. This makes it comparable with plain
						// materials in the merge pass.
						if (clear == 1)
						{
							clearmural(tex);
							mats[f].shader = Shader.Find("FENVODOR/Reflective/DiffuseNM");
							mats[f].SetTexture("_MuralTex", null);
						}
					}
				}
				else if (mats[f].shader == Shader.Find("FENVODOR/Reflective/Specular"))
				{
					tex = mats[f].GetTexture("_MuralTex") as Texture2D;
					if (tex == null)
					{
						mats[f].shader = Shader.Find("FENVODOR/Reflective/SpecularNM");
						mats[f].SetTexture("_MuralTex", null);
					}
					else
					{
						pix = tex.GetPixels(0, 0, tex.width, tex.height);
						clear = 1;
						for (i = 0; i < pix.Length; i++)
						{
							if (pix[i].a != 0)
							{
								clear = 0;
							}
						}
						if (clear == 1)
						{
							clearmural(tex);
							mats[f].shader = Shader.Find("FENVODOR/Reflective/SpecularNM");
							mats[f].SetTexture("_MuralTex", null);
						}
					}
				}
				else if (mats[f].shader == Shader.Find("FENVODOR/Diffuse"))
				{
					tex = mats[f].GetTexture("_MuralTex") as Texture2D;
					if (tex == null)
					{
						mats[f].shader = Shader.Find("FENVODOR/DiffuseNM");
						mats[f].SetTexture("_MuralTex", null);
					}
					else
					{
						pix = tex.GetPixels(0, 0, tex.width, tex.height);
						clear = 1;
						for (i = 0; i < pix.Length; i++)
						{
							if (pix[i].a != 0)
							{
								clear = 0;
							}
						}
						if (clear == 1)
						{
							clearmural(tex);
							mats[f].shader = Shader.Find("FENVODOR/DiffuseNM");
							mats[f].SetTexture("_MuralTex", null);						
						}
					}
				}
				else if (mats[f].shader == Shader.Find("FENVODOR/Alpha"))
				{
					tex = mats[f].GetTexture("_MuralTex") as Texture2D;
					if (tex == null)
					{
						mats[f].shader = Shader.Find("FENVODOR/AlphaNM");
						mats[f].SetTexture("_MuralTex", null);
					}
					else
					{
						pix = tex.GetPixels(0, 0, tex.width, tex.height);
						clear = 1;
						for (i = 0; i < pix.Length; i++)
						{
							if (pix[i].a != 0)
							{
								clear = 0;
							}
						}
						if (clear == 1)
						{
							clearmural(tex);
							mats[f].shader = Shader.Find("FENVODOR/AlphaNM");
							mats[f].SetTexture("_MuralTex", null);
						}
					}
				}
			}
		}
		f = 0;
		while (f < oldMesh.subMeshCount)
		{
			for (i = f + 1; i < oldMesh.subMeshCount; i++)
			{
				if (f != i && mats[f] != null && mats[i] != null && mats[f].GetColor("_Color") == mats[i].GetColor("_Color") && mats[f].shader == mats[i].shader)
				{
					int[] triangles0 = oldMesh.GetTriangles(f);
					int[] triangles1 = oldMesh.GetTriangles(i);
					ArrayList mergedTriangles0 = new ArrayList();
					ArrayList mergedTriangles1 = new ArrayList();
					// Specular shaders also require a matching _ReflectColor before two submeshes
					// are merged; the other shaders skip that check.
					if (mats[f].shader == Shader.Find("FENVODOR/Reflective/Specular") || mats[i].shader == Shader.Find("FENVODOR/Reflective/Specular") || mats[f].shader == Shader.Find("FENVODOR/Reflective/Specular") || mats[i].shader == Shader.Find("FENVODOR/Reflective/SpecularNM") || mats[f].shader == Shader.Find("FENVODOR/Reflective/SpecularNM") || mats[i].shader == Shader.Find("FENVODOR/Reflective/Specular") || mats[f].shader == Shader.Find("FENVODOR/Reflective/SpecularNM") || mats[i].shader == Shader.Find("FENVODOR/Reflective/SpecularNM"))
					{
						// The non-empty checks stop a submesh that was emptied by an earlier merge
						// from being matched again.
						if (mats[f].GetColor("_ReflectColor") == mats[i].GetColor("_ReflectColor") && mats[f].GetTexture("_MuralTex") == mats[i].GetTexture("_MuralTex") && mats[f].GetTexture("_MainTex") == mats[i].GetTexture("_MainTex") && oldMesh.GetTriangles(f).Length > 0 && oldMesh.GetTriangles(i).Length > 0)
						{
							mergedTriangles0.AddRange(triangles0);
							mergedTriangles0.AddRange(triangles1);
							newMesh.SetTriangles(((int[])mergedTriangles0.ToArray(typeof(int))), f);
							// mergedTriangles1 is always empty, so submesh i is left with no
							// triangles. The submesh count never shrinks, and the emptied slots
							// stay in place.
							newMesh.SetTriangles(((int[])mergedTriangles1.ToArray(typeof(int))), i);
							// Nulling the material marks slot i as absorbed, so the null checks
							// above exclude it from further pairs.
							mats[i] = null;
						}
					}
					else if (mats[f].GetTexture("_MuralTex") == mats[i].GetTexture("_MuralTex") && mats[f].GetTexture("_MainTex") == mats[i].GetTexture("_MainTex") && oldMesh.GetTriangles(f).Length > 0 && oldMesh.GetTriangles(i).Length > 0)
					{
						mergedTriangles0.AddRange(triangles0);
						mergedTriangles0.AddRange(triangles1);
						newMesh.SetTriangles(((int[])mergedTriangles0.ToArray(typeof(int))), f);
						newMesh.SetTriangles(((int[])mergedTriangles1.ToArray(typeof(int))), i);
						mats[i] = null;
					}
				}
			}
			f++;
		}
		// This catches submeshes that were empty from the start and never took part in a merge.
		for (f = 0; f < newMesh.subMeshCount; f++)
		{
			if (newMesh.GetTriangles(f).Length < 1 && mats[f] != null)
			{
				mats[f] = null;
			}
		}
		obj.renderer.materials = mats;
		obj.GetComponent<MeshFilter>().mesh = newMesh;
	}

    /// <summary>
    /// Only leaf transforms, those with no children, that have a MeshFilter with at least one
    /// submesh are combined. Parents are descended into, never combined themselves.
    /// </summary>
    public virtual void Start()
	{
		// This must come before any materialcombine call, because clearmural looks up SaveGame
		// through GetComponent.
		fixedupdate.gameobjects[this.name].AddComponent("SaveGame");
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
		while (enumerator.MoveNext())
		{
			object current1 = enumerator.Current;
			if (!(current1 is Transform))
			{
				current1 = RuntimeServices.Coerce(current1, typeof(Transform));
			}
			Transform child1 = ((Transform)current1);
			if (child1.transform.childCount > 0)
			{
				IEnumerator enumerator2 = UnityRuntimeServices.GetEnumerator(child1.transform);
				UnityRuntimeServices.Update(enumerator, child1);
				while (enumerator2.MoveNext())
				{
					object current2 = enumerator2.Current;
					if (!(current2 is Transform))
					{
						current2 = RuntimeServices.Coerce(current2, typeof(Transform));
					}
					Transform child2 = ((Transform)current2);
					if (child2.transform.childCount > 0)
					{
						IEnumerator enumerator3 = UnityRuntimeServices.GetEnumerator(child2.transform);
						UnityRuntimeServices.Update(enumerator2, child2);
						while (enumerator3.MoveNext())
						{
							object current3 = enumerator3.Current;
							if (!(current3 is Transform))
							{
								current3 = RuntimeServices.Coerce(current3, typeof(Transform));
							}
							Transform child3 = ((Transform)current3);
							if (child3.transform.childCount > 0)
							{
								IEnumerator enumerator4 = UnityRuntimeServices.GetEnumerator(child3.transform);
								UnityRuntimeServices.Update(enumerator3, child3);
								while (enumerator4.MoveNext())
								{
									object current4 = enumerator4.Current;
									if (!(current4 is Transform))
									{
										current4 = RuntimeServices.Coerce(current4, typeof(Transform));
									}
									Transform child4 = ((Transform)current4);
									if (child4.transform.childCount > 0)
									{
										IEnumerator enumerator5 = UnityRuntimeServices.GetEnumerator(child4.transform);
										UnityRuntimeServices.Update(enumerator4, child4);
										while (enumerator5.MoveNext())
										{
											object current5 = enumerator5.Current;
											if (!(current5 is Transform))
											{
												current5 = RuntimeServices.Coerce(current5, typeof(Transform));
											}
											Transform child5 = ((Transform)current5);
											if (child5.transform.childCount > 0)
											{
												IEnumerator enumerator6 = UnityRuntimeServices.GetEnumerator(child5.transform);
												UnityRuntimeServices.Update(enumerator5, child5);
												while (enumerator6.MoveNext())
												{
													object current6 = enumerator6.Current;
													if (!(current6 is Transform))
													{
														current6 = RuntimeServices.Coerce(current6, typeof(Transform));
													}
													Transform child6 = ((Transform)current6);
													// The walk stops at six levels below this object;
													// meshes nested deeper are not processed.
													if (child6.transform.childCount > 0)
													{
														print("WE NEED MORE LOOPS");
													}
													else if ((bool)child6.GetComponent<MeshFilter>() && child6.GetComponent<MeshFilter>().mesh.subMeshCount > 0)
													{
														materialcombine(child6.gameObject);
														UnityRuntimeServices.Update(enumerator6, child6);
													}
												}
											}
											else if ((bool)child5.GetComponent<MeshFilter>() && child5.GetComponent<MeshFilter>().mesh.subMeshCount > 0)
											{
												materialcombine(child5.gameObject);
												UnityRuntimeServices.Update(enumerator5, child5);
											}
										}
									}
									else if ((bool)child4.GetComponent<MeshFilter>() && child4.GetComponent<MeshFilter>().mesh.subMeshCount > 0)
									{
										materialcombine(child4.gameObject);
										UnityRuntimeServices.Update(enumerator4, child4);
									}
								}
							}
							else if ((bool)child3.GetComponent<MeshFilter>() && child3.GetComponent<MeshFilter>().mesh.subMeshCount > 0)
							{
								materialcombine(child3.gameObject);
								UnityRuntimeServices.Update(enumerator3, child3);
							}
						}
					}
					else if ((bool)child2.GetComponent<MeshFilter>() && child2.GetComponent<MeshFilter>().mesh.subMeshCount > 0)
					{
						materialcombine(child2.gameObject);
						UnityRuntimeServices.Update(enumerator2, child2);
					}
				}
			}
			else if ((bool)child1.GetComponent<MeshFilter>() && child1.GetComponent<MeshFilter>().mesh.subMeshCount > 0)
			{
				materialcombine(child1.gameObject);
				UnityRuntimeServices.Update(enumerator, child1);
			}
		}
		// Both components are removed after one pass, so the combine runs only once per object.
		Destroy(GetComponent("combinematerials"));
		Destroy(GetComponent("SaveGame"));
	}
}
