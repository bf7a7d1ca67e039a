/*
 * Holds a form field's id, name, data type and section for ActivationCodeField.
 */
using System;

namespace Velteno.Models
{
    public class FormField

    {
        public int id { get; set; }
        public String fieldName { get; set; }
        public String fieldDataType { get; set; }
        public String fieldSection { get; set; }
    }
}
