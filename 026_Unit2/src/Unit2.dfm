object Form2: TForm2
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  Caption = 'Settings'
  ClientHeight = 297
  ClientWidth = 385
  OnClose = FormClose
  OnCreate = FormCreate
  object Label1: TLabel
    Left = 8
    Top = 12
    Caption = 'Background colour:'
  end
  object Label2: TLabel
    Left = 8
    Top = 44
    Caption = 'Font colour:'
  end
  object Label3: TLabel
    Left = 8
    Top = 76
    Caption = 'Font:'
  end
  object Label4: TLabel
    Left = 8
    Top = 108
    Caption = 'Sample:'
  end
  object ColorBox1: TColorBox
    Left = 136
    Top = 8
    Width = 161
    Height = 22
    OnChange = ColorBox1Change
  end
  object ColorBox2: TColorBox
    Left = 136
    Top = 40
    Width = 161
    Height = 22
    OnChange = ColorBox2Change
  end
  object Button1: TButton
    Left = 136
    Top = 72
    Width = 161
    Height = 25
    Caption = 'Font...'
    OnClick = Button1Click
  end
  object Panel1: TPanel
    Left = 136
    Top = 104
    Width = 241
    Height = 105
    object Memo1: TMemo
      Left = 0
      Top = 0
      Width = 237
      Height = 101
      Align = alClient
      Lines.Strings = (
        '12:00:00/1234: $0200/WM_MOUSEMOVE'
        'User name: user'
        'Computer name: computer')
    end
  end
  object CheckBox1: TCheckBox
    Left = 136
    Top = 220
    Width = 241
    Height = 17
    Caption = 'Ignore mouse movement'
  end
  object Panel2: TPanel
    Left = 0
    Top = 256
    Width = 385
    Height = 41
    Align = alBottom
    object Button2: TButton
      Left = 296
      Top = 8
      Width = 75
      Height = 25
      Caption = 'OK'
      OnClick = Button2Click
    end
  end
  object FontDialog1: TFontDialog
  end
end
