/*
 * Writes any object graph as indented XML-like text by reflection, for log output. serialize
 * starts a fresh buffer and writes a root tag named after the object's type; an array instead gets
 * one element per item and no wrapper. writeStructure reads every public instance property and
 * then every public instance field, and writeObject picks a writer by runtime type, recursing into
 * nested objects and arrays. The start, end and line helpers share the buffer and the current
 * indentation level, so each writeStart must be paired with its matching writeEnd to keep the
 * level balanced.
 */
using com.daltenor.oib.siplacepro.data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

namespace com.daltenor.oib
{
    public class DaltenorXmlSerializer
    {
        /// <summary>
        /// There are padding strings only for levels 0 to 14, so deeper levels all reuse the
        /// 28-space string of level 14.
        /// </summary>
        private static int MAX_INDENT_LEVEL = 15;
        private static int indentationWidth = 2;
        private int indentationLevel = 0;
        private StringBuilder writer;
        /** set formatting on to generate output that is easy to read by programmers but more difficult to parse */
        private bool formatting = true;
        /** professional Xml Serializers do not understand IList etc., also they want to know the class name prefix
         * of each object 
         */
        private bool logXmlFormat = true;

        /// <summary>
        /// Filled once by the static constructor: entry l holds l times indentationWidth spaces, so
        /// entry 3 is six spaces.
        /// </summary>
        static private String[] indentStrings = new String[MAX_INDENT_LEVEL];

        static DaltenorXmlSerializer()
        {
            for (int l = 0; l < MAX_INDENT_LEVEL; l++)
            {
                StringBuilder writer = new StringBuilder();
                int indentation = l * indentationWidth;
                for (int ii = 0; ii < indentation; ii++)
                {
                    writer.Append(' ');
                }
                indentStrings[l] = writer.ToString();
            }
        }

        /// <summary>
        /// Example: an object of class Foo with an int member a set to 3 and a null string member
        /// gives "&lt;Foo&gt;\n  &lt;a&gt;3&lt;/a&gt;\n&lt;/Foo&gt;\n". The null member leaves no
        /// trace.
        /// </summary>
        public StringBuilder serialize(Object source)
        {
            // Each call creates a new buffer, so a StringBuilder returned earlier is not changed
            // by later calls.
            writer = new StringBuilder();
            if (source.GetType().IsArray)
            {
                writeArray("", source);
            }
            else
            {
                writeStart(source.GetType().Name, true);
                writeStructure(source);
                writeEnd(source.GetType().Name, true, true);
            }
            return writer;
        }

        private void indent()
        {
            // Levels change only while formatting is on; with it off, no padding or newlines are
            // written at all and the output is a single line.
            if (formatting)
            {
                indentationLevel++;
            }
        }

        private void unindent()
        {
            // Never drops below zero, even when an end tag has no matching start tag.
            if (formatting && (indentationLevel > 0))
            {
                indentationLevel--;
            }
        }

        private void writeArray(String fieldName, Object fieldvalue)
        {
            Object[] array = (Object[])fieldvalue;
            // A null or empty array writes nothing, not even its wrapper tag.
            if (array != null && array.Length > 0)
            {
                // write e.g. "<boardLayers>" except if tag name is empty 
                // empty tag name is case when array is root-level container without tag
                if (!fieldName.Equals(""))
                {
                    writeStart(fieldName, true);
                }
                // Each element is tagged with the array's type name minus its trailing "[]", so a
                // BoardLayer[] gives BoardLayer elements.
                String objectName = fieldvalue.GetType().Name.Substring(0, fieldvalue.GetType().Name.Length - 2);
                for (int i = 0; i < array.Length; i++)
                {
                    // Like a member: a null element writes nothing and a string its text.
                    writeObject(objectName, array[i]);
                }
                // write e.g. "</boardLayers>"
                if (!fieldName.Equals(""))
                {
                    writeEnd(fieldName, true, false);
                }
            }
        }

        private void allClassProperties(List<PropertyInfo> fieldList, Type clazz)
	    { 
		    // Object itself adds nothing. For any other type, GetProperties returns the public
		    // instance properties it declares and those it inherits.
		    if (clazz == null || clazz == typeof(Object))
		    {
		    }
		    else
		    {
			    PropertyInfo[] properties = clazz.GetProperties(BindingFlags.Public | BindingFlags.Instance);
			    foreach (PropertyInfo propertyInfo in properties)
			    {
				    fieldList.Add(propertyInfo);
			    }
		    }
	    }

        private void allClassFields(List<FieldInfo> fieldList, Type clazz)
	    { 
		    if (clazz == null || clazz == typeof(Object))
		    {
		    }
		    else
		    {
                FieldInfo[] fields = clazz.GetFields(BindingFlags.Public | BindingFlags.Instance);
			    foreach (FieldInfo fieldInfo in fields)
			    {
				    fieldList.Add(fieldInfo);
			    }
		    }
	    }

        private void writeStructure(Object source)
        {
            // Properties are written before fields. If reading or writing a member throws, a
            // placeholder text is written under the member's name, after any output the failed
            // attempt had already produced.
            List<PropertyInfo> fieldList = new List<PropertyInfo>();
            allClassProperties(fieldList, source.GetType());
            List<FieldInfo> fieldList2 = new List<FieldInfo>();
            allClassFields(fieldList2, source.GetType());
            Object fieldvalue;
            foreach (PropertyInfo fieldInfo in fieldList)
            {
                try
                {
                    fieldvalue = fieldInfo.GetValue(source, null);
                    writeObject(fieldInfo.Name, fieldvalue);
                } 
                catch (Exception)
                {
                    writeObject(fieldInfo.Name, "property write failed");
                }
            }
            foreach (FieldInfo fieldInfo in fieldList2)
            {
                try
                {
                    fieldvalue = fieldInfo.GetValue(source);
                    writeObject(fieldInfo.Name, fieldvalue);
                } 
                catch (Exception)
                {
                    writeObject(fieldInfo.Name, "field write failed");
                }
            }
        }

        private void writeObject(String fieldName, Object fieldvalue)
        {
            // Null members and null array elements produce no element at all, so a null value and
            // a missing member look the same in the output.
            if (fieldvalue == null)
            {
                return;
            }
            if (fieldvalue.GetType() == typeof(String))
            {
                writeString(fieldName, (String)fieldvalue);
            }
            else if (fieldvalue.GetType() == typeof(DateTime))
            {
                writeDate(fieldName, (DateTime)fieldvalue);
            }
            else if (fieldvalue.GetType() == typeof(bool))
            {
                // Writes lowercase "true" or "false" rather than the capitalised text of
                // bool.ToString.
                if ((bool)fieldvalue)
                {
                    writeString(fieldName, "true");
                }
                else
                {
                    writeString(fieldName, "false");
                }
            }
            else if (fieldvalue.GetType() == typeof(byte) || fieldvalue.GetType() == typeof(int) || fieldvalue.GetType() == typeof(short) || fieldvalue.GetType() == typeof(long))
            {
                writeIntNumber(fieldName, fieldvalue);
            }
			else if (fieldvalue.GetType() == typeof(double) || fieldvalue.GetType() == typeof(float))
            {
                writeNumber(fieldName, fieldvalue);
            }
            else if (fieldvalue.GetType().IsEnum)
            {
                // Enums are written through ToString, which gives the member name, or the number
                // for a value that has no name.
                writeString(fieldName, fieldvalue.ToString());
            }
            else if (fieldvalue.GetType().IsArray)
            {
                writeArray(fieldName, fieldvalue);
            }
            else
            {
                // Any value not matched above gets its own start and end tags around its members,
                // one indentation step deeper.
                writeStart(fieldName, true);
                writeStructure(fieldvalue);
                writeEnd(fieldName, true, false);
            }
        }



        private void writeDate(String fieldName, DateTime fieldvalue)
        {
            writeStart(fieldName, false);
			// The "o" round-trip format keeps fractional seconds and the DateTime kind, so the
			// text can be parsed back exactly.
			writer.Append(fieldvalue.ToString("o"));
            writeEnd(fieldName, false, false);
        }


        /// <summary>
        /// In XML mode this writes "&lt;name&gt;" at the current padding. With endLineAndIndent it
        /// also ends the line and raises the level, so the child elements that follow are indented
        /// one step deeper.
        /// </summary>
        private void writeStart(String fieldName, bool endLineAndIndent)
        {
            startLine();
            if (logXmlFormat)
            {
                writer.Append("<");
                writer.Append(fieldName);
                writer.Append(">");
            }
            else
            {
                // for PrintWriter (used for readable log-files)
                writer.Append(fieldName);
                writer.Append(": ");
            }
            if (endLineAndIndent)
            {
                endLine();
                indent();
            }
        }

        /// <summary>
        /// indenting has to be true exactly when the matching writeStart ended the line, so that
        /// the level drops back and the closing tag sits on its own line at the parent's padding.
        /// In XML mode newLine is ignored and a line break always follows.
        /// </summary>
        private void writeEnd(String fieldName, bool indenting, bool newLine)
        {
            if (logXmlFormat)
            {
                if (indenting)
                {
                    unindent();
                    startLine();
                }
                writer.Append("</");
                writer.Append(fieldName);
                writer.Append(">");
                endLine();
            }
            else
            {
                // for PrintWriter (used for readable log-files)
                if (indenting)
                {
                    unindent();
                }
                if (newLine)
                {
                    endLine();
                }
            }
        }

        private void writeNumber(String fieldName, Object fieldvalue)
        {
            writeStart(fieldName, false);
            // ToString follows the current culture, so a double can show a comma as its decimal
            // separator.
            writer.Append(fieldvalue.ToString());
            writeEnd(fieldName, false, true);
        }

        private void writeIntNumber(String fieldName, Object fieldvalue)
        {
            writeStart(fieldName, false);
            writer.Append(fieldvalue.ToString());
            writeEnd(fieldName, false, true);
        }

        private void writeString(String fieldName, String value)
        {
            writeStart(fieldName, false);
            writer.Append(value);
            writeEnd(fieldName, false, true);
        }

        private void endLine()
        {
            if (formatting)
            {
                // \r\n interferes with log4net logging, only \n required for formatting
                writer.Append("\n");
            }
        }
        private void startLine()
        {
            if (formatting)
            {
                // Math.Min keeps the index inside the precomputed table at any depth.
                writer.Append(indentStrings[Math.Min(indentationLevel, MAX_INDENT_LEVEL - 1)]);
            }
        }
    }
}
