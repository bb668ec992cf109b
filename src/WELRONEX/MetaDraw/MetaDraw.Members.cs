using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace WELRONEX.MetaDraw
{
    // The members of MetaDraw that MetaDraw.cs calls and does not hold
    public partial class MetaDraw
    {
        /// <summary>
        /// Creates the engine, which starts with the defaults that the [DefaultValue] attributes
        /// declare.
        /// </summary>
        public MetaDraw()
        {
            m_mBorderStyle = BorderStyle.Fixed3D;
            m_pMDraw = new CMDrawWrapper();
        }

        /// <summary>
        /// Loads a file path, a Stream, a byte array or an MDPicture into a picture buffer; null
        /// clears the buffer.
        /// </summary>
        /// <returns>The engine's status: 0 when the picture was loaded</returns>
        public int LoadPicture(object objData, PictureSource picDst, PictureType type)
        {
            if (m_pMDraw == null) return 0;
            byte[] data = null;
            if (objData is string)
                return Module1.adc(m_pMDraw, (string)objData, (int)picDst, (int)type);
            else if (objData is Stream)
            {
                MemoryStream ms = new MemoryStream();
                ((Stream)objData).CopyTo(ms);
                data = ms.ToArray();
            }
            else if (objData is byte[])
                data = (byte[])objData;
            else if (objData is MDPicture)
                data = ((MDPicture)objData).Data;
            else if (objData != null)
                return Module1.MDS_BADFORMAT;
            return Module1.adb(m_pMDraw, data, (int)picDst, (int)type);
        }

        /// <summary>
        /// Writes a picture to a file path or a Stream, as the picture type asks (Default: the
        /// PictureType property). A failing engine status throws CMetaDrawException.
        /// </summary>
        public void SavePicture(object objData, PictureSource picSrc, PictureType type)
        {
            if (m_pMDraw == null) return;
            byte[] data;
            int status = Module1.ada(m_pMDraw, (int)picSrc, (int)type, out data);
            if (status != Module1.MDS_OK)
                throw new CMetaDrawException(status, "The picture could not be saved as " + type + " (status " + status + ")");
            if (objData is string)
                File.WriteAllBytes((string)objData, data);
            else if (objData is Stream)
                ((Stream)objData).Write(data, 0, data.Length);
        }

        public string CreateImageMap(string MapName, PictureSource src)
        {
            return (m_pMDraw != null) ? Module1.rc(Module1.acf(m_pMDraw, MapName, (int)src)) : null;
        }

        /// <summary>
        /// Reads the named HTML image map from a file path or a Stream (which stays open) into
        /// objects.
        /// </summary>
        /// <returns>The number of objects read</returns>
        public int ReadImageMap(object source, string mapName, PictureSource dst)
        {
            if (m_pMDraw == null) return 0;
            string html;
            if (source is string)
                html = File.ReadAllText((string)source);
            else if (source is Stream)
                html = new StreamReader((Stream)source).ReadToEnd();
            else
                return 0;
            return Module1.acg(m_pMDraw, html, mapName, (int)dst);
        }

        public float get_ClientWidth(ClientFlags flags)
        {
            if (m_pMDraw == null) return 0;
            int width = ClientSize.Width;
            return ((flags & ClientFlags.Pixels) != 0) ? width : Module1.rn(m_pMDraw, width);
        }

        public float get_ClientHeight(ClientFlags flags)
        {
            if (m_pMDraw == null) return 0;
            int height = ClientSize.Height;
            return ((flags & ClientFlags.Pixels) != 0) ? height : Module1.rp(m_pMDraw, height);
        }

        /// <summary>
        /// Hands the wheel on to the handlers of the control's own MouseWheel event.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            raise_MouseWheel(this, e);
        }

        // The write-only picture properties are saved from their design-time copies
        private MDPicture DesignCopy(string name)
        {
            switch (name)
            {
                case "BackPicture": return m_pPicBack;
                case "FillPattern": return m_pPicPattern;
                case "MouseCursor": return m_pPicCursor;
                default: return null;
            }
        }

        /// <summary>
        /// Writes an MDStreamHeader and then one MDStreamData for each [MDSerializable] property.
        /// </summary>
        private void SaveProperties(Stream stream)
        {
            List<MDStreamData> list = new List<MDStreamData>();
            foreach (PropertyInfo prop in typeof(MetaDraw).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!prop.IsDefined(typeof(MDSerializableAttribute), true)) continue;
                object value = (prop.GetGetMethod() != null) ? prop.GetValue(this, null) : DesignCopy(prop.Name);
                list.Add(new MDStreamData(prop.Name, value));
            }
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, new MDStreamHeader(list.Count, ""));
            foreach (MDStreamData data in list)
                formatter.Serialize(stream, data);
        }

        /// <summary>
        /// Reads what SaveProperties wrote and sets each writable property of that name; a name
        /// that is no longer a property is passed over.
        /// </summary>
        private void LoadProperties(Stream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new AssemblyVersionBinder();
            MDStreamHeader header = (MDStreamHeader)formatter.Deserialize(stream);
            for (uint i = 0; i < header.GetCount(); i++)
            {
                MDStreamData data = (MDStreamData)formatter.Deserialize(stream);
                PropertyInfo prop = typeof(MetaDraw).GetProperty(data.Name(), BindingFlags.Public | BindingFlags.Instance);
                if (prop != null && prop.GetSetMethod() != null)
                    prop.SetValue(this, data.Value(), null);
            }
        }
    } // class MetaDraw
}
