// Stand-in for the host application (not the real one): its model file, plain text, one item a
// line, two spaces of indent a level:  class name [layer=NAME] [type=SECTION-TYPE] [hidden] [current]
// Print writes the model back in that form, with each item's frame, a standard shape's sizes
// and the model's modified flag.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public static unsafe class ModelFile
{
    public static Model* Load(string text)
    {
        Model* model = Model.Create();
        List<IntPtr> holders = new List<IntPtr>();  // the last item read at each depth
        string[] lines = text.Replace("\r", "").Split('\n');
        for (int n = 0; n < lines.Length; n++)
        {
            string line = lines[n];
            if (line.Trim().Length == 0 || line.Trim().StartsWith("#"))
                continue;
            int depth = (line.Length - line.TrimStart(' ').Length) / 2;
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            SceneItem* holder = depth == 0 ? model->pTop : depth <= holders.Count ? (SceneItem*)holders[depth - 1] : null;
            if (words.Length < 2 || holder == null || (depth > 0 && !holder->IsSection()))
                throw new FormatException("line " + (n + 1) + ": expected 'class name' under a section: " + line);
            SceneItem* item = model->NewItem(words[0], words[1]);
            for (int w = 2; w < words.Length; w++)
            {
                if (words[w].StartsWith("layer="))
                    item->layer = Arena.Copy(words[w].Substring(6));
                else if (words[w].StartsWith("type="))
                    item->sectionType = Arena.Copy(words[w].Substring(5));
                else if (words[w] == "hidden")
                    item->elemt.visible = false;
                else if (words[w] == "current")
                    model->pCurrent = item;
                else
                    throw new FormatException("line " + (n + 1) + ": unknown word " + words[w]);
            }
            holder->Add(item);
            holders.RemoveRange(depth, holders.Count - depth);
            holders.Add((IntPtr)item);
        }
        return model;
    }

    public static string Print(Model* model)
    {
        StringBuilder text = new StringBuilder();
        Print(model, model->pTop, "", text);
        text.Append("# modified: ").Append(model->modified).Append('\n');
        return text.ToString();
    }

    static void Print(Model* model, SceneItem* holder, string indent, StringBuilder text)
    {
        for (SceneItem* p = holder->pFirst; p != null; p = p->pNext)
        {
            text.Append(indent).Append(RTTICheck.Classes[p->classDesc]).Append(' ').Append(Arena.Text(p->name));
            if (*p->layer != 0)
                text.Append(" layer=").Append(Arena.Text(p->layer));
            if (*p->sectionType != 0)
                text.Append(" type=").Append(Arena.Text(p->sectionType));
            if (!p->elemt.visible)
                text.Append(" hidden");
            if (p == model->pCurrent)
                text.Append(" current");
            if (p->HasLocalFrame())
            {
                text.Append(p->frameFlag ? " frame" : "");
                text.Append(" origin=").Append(Numbers(p->origin.x, p->origin.y, p->origin.z));
                text.Append(" orientation=").Append(Numbers(p->orientation[0], p->orientation[1], p->orientation[2],
                    p->orientation[3], p->orientation[4], p->orientation[5], p->orientation[6], p->orientation[7], p->orientation[8]));
            }
            if (p->sizes[0] != 0)
                text.Append(" sizes=").Append(Numbers(p->sizes[0], p->sizes[1], p->sizes[2])).Append(" resolution=").Append(p->resolution);
            text.Append('\n');
            Print(model, p, indent + "  ", text);
        }
    }

    static string Numbers(params double[] values)
    {
        return string.Join(",", Array.ConvertAll(values, v => (Math.Round(v, 9) + 0.0).ToString(CultureInfo.InvariantCulture)));
    }
}
