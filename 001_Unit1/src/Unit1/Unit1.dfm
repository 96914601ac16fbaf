object Form1: TForm1
  Left = 200
  Top = 120
  Caption = 'Poczta'
  ClientHeight = 470
  ClientWidth = 480
  object Label1: TLabel
    Left = 8
    Top = 12
    Caption = 'Od:'
  end
  object Label2: TLabel
    Left = 8
    Top = 40
    Caption = 'Do:'
  end
  object Label3: TLabel
    Left = 8
    Top = 68
    Caption = 'Do (drugi):'
  end
  object Label4: TLabel
    Left = 8
    Top = 96
    Caption = 'Temat:'
  end
  object Edit1: TEdit
    Left = 96
    Top = 8
    Width = 376
    Height = 21
    TabOrder = 0
  end
  object Edit2: TEdit
    Left = 96
    Top = 36
    Width = 376
    Height = 21
    TabOrder = 1
  end
  object Edit3: TEdit
    Left = 96
    Top = 64
    Width = 376
    Height = 21
    TabOrder = 2
  end
  object Edit4: TEdit
    Left = 96
    Top = 92
    Width = 376
    Height = 21
    TabOrder = 3
  end
  object Memo1: TMemo
    Left = 8
    Top = 120
    Width = 464
    Height = 120
    TabOrder = 4
  end
  object ListBox1: TListBox
    Left = 8
    Top = 248
    Width = 328
    Height = 64
    TabOrder = 5
  end
  object Button2: TButton
    Left = 344
    Top = 248
    Width = 128
    Height = 25
    Caption = 'Dodaj za'#322#261'cznik'
    TabOrder = 6
    OnClick = Button2Click
  end
  object Button1: TButton
    Left = 344
    Top = 287
    Width = 128
    Height = 25
    Caption = 'Wy'#347'lij'
    TabOrder = 7
    OnClick = Button1Click
  end
  object GroupBox1: TGroupBox
    Left = 8
    Top = 320
    Width = 464
    Height = 142
    Caption = 'Serwer'
    TabOrder = 8
    object Label5: TLabel
      Left = 8
      Top = 24
      Caption = 'Serwer SMTP:'
    end
    object Edit5: TEdit
      Left = 96
      Top = 20
      Width = 360
      Height = 21
      TabOrder = 0
      Text = 'localhost'
    end
    object Memo2: TMemo
      Left = 8
      Top = 48
      Width = 448
      Height = 86
      TabOrder = 1
    end
  end
  object IdSMTP1: TIdSMTP
  end
  object IdMessage1: TIdMessage
  end
  object OpenDialog1: TOpenDialog
  end
end
