// The message export of 006 (ExcelFileHelper.ExportMessageToExcel): one .xls workbook a conversation, read back
// with NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using CYSAREX.Foundation.Data.Message;
using CYSAREX.Service.Helpers;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Tests.Device
{
    public class MessageExportTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "MessageExportTests_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_dir)) Directory.Delete(_dir, true);
        }

        [Fact]
        public void Conversation_is_written_with_states_and_attachments_and_a_second_export_gets_a_new_name()
        {
            Directory.CreateDirectory(_dir);
            string photo = Path.Combine(_dir, "IMG_1.JPG");
            File.WriteAllText(photo, "jpeg");
            var bob = new MessageInfoWrapper
            {
                Name = "Bob", Phone = "555-0102", Email = "bob@example.org",
                Contents = new List<MessageContentWrapper>
                {
                    new MessageContentWrapper { Content = "hello", ContentTypeFlag = MessageContentType.Text, Type = MessageType.Recved, Date = DateTime.Now },
                    new MessageContentWrapper { Content = photo, ContentTypeFlag = MessageContentType.Image, Type = MessageType.Sended, Date = DateTime.Now },
                },
            };

            ExcelFileHelper.ExportMessageToExcel(new List<MessageInfoWrapper> { bob }, _dir);
            ExcelFileHelper.ExportMessageToExcel(new List<MessageInfoWrapper> { bob }, _dir);

            using (var file = File.OpenRead(Path.Combine(_dir, "Bob.xls")))
            {
                var sheet = new HSSFWorkbook(file).GetSheet("Bob");
                Assert.Equal("State", sheet.GetRow(0).GetCell(5).StringCellValue);
                Assert.Equal(new[] { "hello", "Received" }, new[] { sheet.GetRow(1).GetCell(4).StringCellValue, sheet.GetRow(1).GetCell(5).StringCellValue });
                Assert.Equal(new[] { "[Attachment]", "Sended" }, new[] { sheet.GetRow(2).GetCell(4).StringCellValue, sheet.GetRow(2).GetCell(5).StringCellValue });
                Assert.Equal("555-0102", sheet.GetRow(2).GetCell(1).StringCellValue);
            }
            Assert.Equal("jpeg", File.ReadAllText(Path.Combine(_dir, "Attachments", "IMG_1.JPG")));
            Assert.True(File.Exists(Path.Combine(_dir, "Bob(0).xls")));
        }

        [Fact]
        public void Message_longer_than_a_cell_keeps_all_its_text_and_its_state()
        {
            Directory.CreateDirectory(_dir);
            string text = new string('a', 32766) + new string('b', 100);
            var ann = new MessageInfoWrapper
            {
                Name = "Ann", Phone = "555-0103", Email = "ann@example.org",
                Contents = new List<MessageContentWrapper>
                {
                    new MessageContentWrapper { Content = text, ContentTypeFlag = MessageContentType.Text, Type = MessageType.Sended, Date = DateTime.Now },
                },
            };

            ExcelFileHelper.ExportMessageToExcel(new List<MessageInfoWrapper> { ann }, _dir);

            using (var file = File.OpenRead(Path.Combine(_dir, "Ann.xls")))
            {
                var row = new HSSFWorkbook(file).GetSheet("Ann").GetRow(1);
                Assert.Equal(text, row.GetCell(4).StringCellValue + row.GetCell(6).StringCellValue);
                Assert.Equal("Sended", row.GetCell(5).StringCellValue);
            }
        }
    }
}
