/*
 * Collects validation results. IsSuccess starts true, the first result with Return false turns it
 * false, and Add never turns it back. GetMessages joins the Message of every stored result, passed
 * or failed, with CRLF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Windows.Documents;


namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class ValidReturnDataSet
    {
        public bool IsSuccess { set; get; }

        List<ValidReturnData> List;

        public ValidReturnDataSet()
        {
            IsSuccess = true;
            List = new List<ValidReturnData>();
        }

        public void Add(ValidReturnData validReturnData)
        {
            if (!validReturnData.Return) 
            {
                IsSuccess = false;
            }
            List.Add(validReturnData);
        }
        public void Add(ValidReturnDataSet validReturnDataSet)
        {
            // Merging another set goes through Add item by item, so any failure in it also clears
            // this set's IsSuccess.
            foreach (ValidReturnData vrd in validReturnDataSet.List)
            {
                this.Add(vrd);
            }
        }
        public string GetMessages()
        {
            return TypeHelper.MergeArray(this.List.Select(p => p.Message), "\r\n");
        }

        public void AddReturnFalse(String name, String message) 
        {
            ValidReturnData vrd = new ValidReturnData();
            vrd.Name = name;
            vrd.Message = message;
            vrd.Return = false;
            this.Add(vrd);
        }
    }
    public class ValidReturnData
    {
        public ValidReturnData()
        {
            // A new result counts as passed until Return is set to false.
            this.Return = true;
        }
        public bool Return { set; get; }
        public String Name { set; get; }
        public String Message { set; get; }
    }
}
