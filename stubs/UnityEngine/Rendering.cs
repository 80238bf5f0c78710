// Stand-in for the game engine, which is not available here: a command buffer runs nothing and
// keeps each recorded command as one line of text, so that a frame's result can be read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Rendering
{
    public enum BuiltinRenderTextureType
    {
        None,
        CameraTarget
    }

    public enum CameraEvent
    {
        BeforeImageEffects,
        AfterImageEffects
    }

    /// <summary>
    /// A render target named by a built-in type, a property id or a texture.
    /// </summary>
    public struct RenderTargetIdentifier
    {
        readonly BuiltinRenderTextureType m_Type;
        readonly int m_NameID;
        readonly Texture m_Texture;

        RenderTargetIdentifier(BuiltinRenderTextureType type, int nameID, Texture texture)
        {
            m_Type = type;
            m_NameID = nameID;
            m_Texture = texture;
        }

        public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type)
        {
            return new RenderTargetIdentifier(type, -1, null);
        }

        public static implicit operator RenderTargetIdentifier(int nameID)
        {
            return new RenderTargetIdentifier(BuiltinRenderTextureType.None, nameID, null);
        }

        public static implicit operator RenderTargetIdentifier(Texture texture)
        {
            return new RenderTargetIdentifier(BuiltinRenderTextureType.None, -1, texture);
        }

        public override string ToString()
        {
            if (m_Texture != null)
                return m_Texture.name;
            return m_NameID >= 0 ? Shader.IDToPropertyName(m_NameID) : m_Type.ToString();
        }
    }

    public class CommandBuffer
    {
        /// <summary>
        /// The recorded commands, one line each: the command's name, then its arguments.
        /// </summary>
        public readonly List<string> commands = new List<string>();

        public string name { get; set; }

        void Record(string command, params object[] arguments)
        {
            commands.Add((command + " " + string.Join(" ", arguments.Select(MaterialPropertyBlock.Describe))).TrimEnd());
        }

        public void Clear()
        {
            commands.Clear();
        }

        public void BeginSample(string name)
        {
            Record("BeginSample", name);
        }

        public void EndSample(string name)
        {
            Record("EndSample", name);
        }

        public void SetComputeBufferParam(ComputeShader computeShader, int kernelIndex, string name, ComputeBuffer buffer)
        {
            Record("SetComputeBufferParam", computeShader.name, computeShader.KernelName(kernelIndex), name, buffer);
        }

        public void SetComputeTextureParam(ComputeShader computeShader, int kernelIndex, string name, RenderTargetIdentifier rt)
        {
            Record("SetComputeTextureParam", computeShader.name, computeShader.KernelName(kernelIndex), name, rt);
        }

        public void SetComputeVectorParam(ComputeShader computeShader, string name, Vector4 val)
        {
            Record("SetComputeVectorParam", computeShader.name, name, val);
        }

        public void DispatchCompute(ComputeShader computeShader, int kernelIndex, int threadGroupsX, int threadGroupsY, int threadGroupsZ)
        {
            Record("DispatchCompute", computeShader.name, computeShader.KernelName(kernelIndex), threadGroupsX, threadGroupsY, threadGroupsZ);
        }

        /// <summary>
        /// In this stub GetTemporaryRT only records a line and nothing is allocated. In Unity the
        /// command allocates a temporary render texture under that id when the buffer runs, and
        /// ReleaseTemporaryRT frees it.
        /// </summary>
        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter, RenderTextureFormat format)
        {
            Record("GetTemporaryRT", Shader.IDToPropertyName(nameID), width, height, depthBuffer, filter, format);
        }

        public void ReleaseTemporaryRT(int nameID)
        {
            Record("ReleaseTemporaryRT", Shader.IDToPropertyName(nameID));
        }

        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest)
        {
            Record("Blit", source, dest);
        }

        public void SetGlobalTexture(int nameID, RenderTargetIdentifier value)
        {
            Record("SetGlobalTexture", Shader.IDToPropertyName(nameID), value);
        }

        public void SetRenderTarget(RenderTargetIdentifier rt)
        {
            Record("SetRenderTarget", rt);
        }

        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor)
        {
            Record("ClearRenderTarget", clearDepth, clearColor, backgroundColor);
        }

        /// <summary>
        /// Records the shader, pass and counts, then the material's keywords in brackets and the
        /// block's values as name=value.
        /// </summary>
        public void DrawProcedural(Matrix4x4 matrix, Material material, int shaderPass, MeshTopology topology, int vertexCount, int instanceCount, MaterialPropertyBlock properties)
        {
            Record("DrawProcedural", material.shader.name, shaderPass, topology, vertexCount, instanceCount, "[" + string.Join(" ", material.shaderKeywords) + "]", properties);
        }
    }
}
