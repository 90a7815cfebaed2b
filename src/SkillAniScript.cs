/*
 * Plays a looping flipbook on this object's material using frame textures held by GMain.
 * SetTexture picks the effect kind and its frame count and shows frame 0, then Update swaps in the
 * next frame each time the kind's interval passes, wrapping back to frame 0.
 */
using UnityEngine;
using System;

public class SkillAniScript : MonoBehaviour {

    [HideInInspector]
    public Int32 m_iIndex;

    /// <summary>
    /// The number of frames in the chosen effect: 8 for add and attack, 4 for nuclear.
    /// </summary>
    Int32 m_iFrame;

    Int32 m_SkillAniKind;

    /// <summary>
    /// The time of the last frame change; Update compares against it.
    /// </summary>
    float m_fStartTime = 0;

    /// <summary>
    /// A kind matching no branch still becomes m_SkillAniKind but leaves the frame state and
    /// texture unchanged.
    /// </summary>
    public void SetTexture(int a_Kind)
    {
        GMain gMain = GMain.GetInstance();
        m_SkillAniKind = a_Kind;

        if (a_Kind == (int)SKILL_TYPE.SKILL_ADD)
        {
            m_iIndex = 0;
            m_iFrame = 8;
            m_fStartTime = Time.time;
            renderer.material.SetTexture("_MainTex", gMain.m_texAddArmyFX[0]);
        }
        else if (a_Kind == (int)SKILL_TYPE.SKILL_ATTACK)
        {
            m_iIndex = 0;
            m_iFrame = 8;
            m_fStartTime = Time.time;
            renderer.material.SetTexture("_MainTex", gMain.m_texAttackFX[0]);
        }
        else if (a_Kind == (int)SKILL_TYPE.SKILL_NUCLEAR)
        {
            m_iIndex = 0;
            m_iFrame = 4;
            m_fStartTime = Time.time;
            renderer.material.SetTexture("_MainTex", gMain.m_texNuclearFX[0]);
        }
        
    }

	/// <summary>
	/// Add and attack advance every 0.125 s, so 8 frames loop in about 1 s. Nuclear advances every
	/// 0.25 s, so 4 frames also loop in about 1 s. The timer resets to Time.time instead of adding
	/// the interval, so the extra part of each frame is dropped and a loop runs slightly longer.
	/// </summary>
	void Update()
    {
        if (m_SkillAniKind == (int)SKILL_TYPE.SKILL_ADD)
        {
            float fTime = Time.time - m_fStartTime;
            if (fTime > 0.125f)
            {
                m_iIndex++;
                m_fStartTime = Time.time;
                if (m_iIndex >= m_iFrame)
                {
                    m_iIndex = 0;
                }

                GMain gMain = GMain.GetInstance();
                renderer.material.SetTexture("_MainTex", gMain.m_texAddArmyFX[m_iIndex]);

            }
        }

        if (m_SkillAniKind == (int)SKILL_TYPE.SKILL_ATTACK)
        {
            float fTime = Time.time - m_fStartTime;
            if (fTime > 0.125f)
            {
                m_iIndex++;
                m_fStartTime = Time.time;
                if (m_iIndex >= m_iFrame)
                {
                    m_iIndex = 0;
                }

                GMain gMain = GMain.GetInstance();
                renderer.material.SetTexture("_MainTex", gMain.m_texAttackFX[m_iIndex]);

            }
        }

        if (m_SkillAniKind == (int)SKILL_TYPE.SKILL_NUCLEAR)
        {
            float fTime = Time.time - m_fStartTime;
            if (fTime > 0.25f)
            {
                m_iIndex++;
                m_fStartTime = Time.time;
                if (m_iIndex >= m_iFrame)
                {
                    m_iIndex = 0;
                }

                GMain gMain = GMain.GetInstance();
                renderer.material.SetTexture("_MainTex", gMain.m_texNuclearFX[m_iIndex]);

            }
        }
        
    }
}
