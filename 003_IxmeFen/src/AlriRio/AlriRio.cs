/*
 * Builds grids of on/off modules for machine-readable codes and can pass them to a renderer.
 * CodeEncoder.CreateCode picks an encoder subclass by CodeType, gets a CodeData from its virtual
 * CreateCodeData, stores it in Data, and then renders it if a renderer was given. CodeData keeps
 * one BitArray per row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace AlriRio
{
    public class CodeData : IDisposable
    {
        public List<BitArray> ModuleMatrix { get; set; }

        public CodeData(int version)
        {
            Version = version;
            int size = ModulesPerSideFromVersion(version);
            ModuleMatrix = new List<BitArray>();
            // Rows are indexed by y, and each holds size bits, all false at first.
            for (int y = 0; y < size; y++)
                ModuleMatrix.Add(new BitArray(size));
        }

        /// <summary>
        /// Rows come from iHeight and bits per row from iWidth, so the grid may be non-square;
        /// Version is stored but not used for sizing.
        /// </summary>
        public CodeData(int iWidth, int iHeight, int iVersion = 0)
        {
            Version = iVersion;
            ModuleMatrix = new List<BitArray>();
            for (int y = 0; y < iHeight; y++)
                ModuleMatrix.Add(new BitArray(iWidth));
        }


        public int Version { get; private set; }

        // number of modules per side for the given version
        private static int ModulesPerSideFromVersion(int version)
        {
            const int BASE_MODULES = 21;
            // Each version adds 4 modules per side: version 1 gives 21, and version 3 gives 21 +
            // 2*4 = 29. A result of zero or less leaves the matrix with no rows.
            return BASE_MODULES + (version - 1) * 4;
        }
        public void Dispose()
        {
            // After this, ModuleMatrix reads as null.
            ModuleMatrix = null;
            Version = 0;
        }
    }

    public class CodeOptions
    {

        public CodeOptions()
        {
        }

    }

    public class CodeEncoder
    {
        public CodeData Data { get; private set; }
        public CodeRenderer Renderer { get; private set; }
        public static CodeEncoder CreateCode(CodeType eType,Payload xPayload, CodeOptions xOptions, CodeRenderer xRenderer = null)
        {
            CodeEncoder xEncoder = null;
            // Any other CodeType leaves xEncoder null, so the assignment below throws
            // NullReferenceException.
            switch(eType)
            {
                case CodeType.SwissQR:
                    xEncoder = new SwissQREncoder();
                    break;                    
                case CodeType.Code128:
                    xEncoder = new Code128Encoder();
                    break;
            }
            xEncoder.Data = xEncoder.CreateCodeData(xPayload, xOptions);
            if(xRenderer != null)
            {
                xEncoder.Renderer = xRenderer;
                // Render runs only after Data is set, so the renderer receives the finished grid.
                xRenderer.Render(xEncoder.Data);
            }
            return xEncoder;
        }
        public virtual CodeData CreateCodeData(Payload xPayload, CodeOptions xOptions)
        {
            // Subclasses override this; the base version returns null.
            return null;
        }

    }

    public class Code128CodeOptions : CodeOptions
    {
        public int m_iHeight = 1;

        public Code128CodeOptions()
        {
        }

    }

    public class QRCodeOptions : CodeOptions
    {
        public int m_iVersion = -1;
        public QREncoder.ECCLevel m_eEccLevel = QREncoder.ECCLevel.M;
        public QREncoder.EciMode m_eEciMode;

        public bool m_forceUtf8 = false; // This will encode the string using UTF-8, regardless of the encoding scheme chosen from the ECIEncodingMode

        public QRCodeOptions()
        {
        }

    }
}
